/*
 * Tank enemy built on EnemyScript: each spawn hook starts with particle emission off, firing plays
 * a sound and a barrel-and-body recoil, starting fire runs an endless coroutine turning the turret
 * toward the target, and death adds score bonuses and turns particles on.
 */
using UnityEngine;
using System.Collections;



public class EnemyTankScript : EnemyScript
{
	const float animZ = 1;
	public GameObject tankBarrel;
	public GameObject tankTop;
	public ParticleEmitter particles;
	private Vector3 barrelBaseScale;
	private Vector3 basePosition;
	const float speed = 200f;
	public AudioSource fireSound;

	// Use this for initialization
	public void onTankSpawnSAD (EnemyDO pData) {
		onSpawn (pData, null);
		particles.emit = false;
	}
	public void onTankSpawnPAB (EnemyDO pData, Transform pExit)
	{
		onSpawn (pData, pExit);
		particles.emit = false;
	}
	public override void OnGunFired ()
	{
		base.OnGunFired();
		Methods.playSound (fireSound);
		barrelBaseScale = tankBarrel.transform.localScale;
		basePosition = transform.position;
		// Recoil doubles barrel x, halves y and forces z to animZ. For example, base (1,1,1)
		// becomes (2,0.5,1) and LeanTween restores it in 0.3 s, while the body, pushed 0.5 units
		// backward, eases back over 1 s.
		tankBarrel.transform.localScale = new Vector3 (barrelBaseScale.x*2, barrelBaseScale.y/2, animZ);
		transform.position = basePosition - transform.forward*0.5f;
		LeanTween.scale (tankBarrel, barrelBaseScale, 0.3f);
		LeanTween.move (transform.gameObject, basePosition, 1f);

	}

	public override void OnStartingFire ()
	{
		StartCoroutine ("moveTankHead");
	}

	IEnumerator moveTankHead () {
		while (true) {
			yield return new WaitForEndOfFrame();
			Quaternion q = Quaternion.LookRotation(getTarget().transform.position - tankTop.transform.position);
			// RotateTowards caps each step at speed * deltaTime degrees, so the turret turns at
			// most 200 degrees per second.
			tankTop.transform.rotation = Quaternion.RotateTowards(tankTop.transform.rotation, q,
			                                                      speed *Time.deltaTime);
						yield return Methods._sync(this);
				}


	}

	public override void playDeathAnimation ()
	{
		base.playDeathAnimation ();
		Constants.killBonus += Methods.getRandomNumber (10,16);
		Constants.kill_count_tank = Constants.kill_count_tank + 1;
		particles.emit = true;

	}
}
