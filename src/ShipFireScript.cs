/*
 * Fires rockets at the player on a repeating coroutine until the player dies, flashing a muzzle
 * that shrinks away over one second and then hides. startFiring and stopFiring both address the
 * coroutine by its string name.
 */
using UnityEngine;
using System.Collections;

public class ShipFireScript : MonoBehaviour
{
	public GameObject Muzzle;
	public float fireRate;
	public int damage;
	public AudioSource fireSound;
	
	private PlayerScript player;
	private Vector3 MuzzleScale;
	
	void Awake()
	{
		player = Methods.getPlayer().GetComponent<PlayerScript>();
		// Saved so each shot can reset the muzzle after the tween has shrunk it to zero.
		MuzzleScale = Muzzle.transform.localScale;		
	}
	
	public void startFiring() {
		StartCoroutine("fireRoutine");		
	}
	public void stopFiring() {
		StopCoroutine("fireRoutine");
	}
	
	IEnumerator fireRoutine() {
		while( !player.isPlayerDead()) {
			animateMuzzle();
			Methods.playSound(fireSound);
			
			ShipRocketScript rocket = PoolHandler.Instance.getShipRocket(Muzzle.transform.position);
			rocket.fire( damage, player.transform);
						
			yield return new WaitForSeconds(fireRate);
		}
	}
	void animateMuzzle() {
		Muzzle.SetActive(true);
		Muzzle.transform.localScale = MuzzleScale;
		LeanTween.scale(Muzzle, Vector3.zero, 1).setOnComplete(onMuzzleComplete);			
	}

	void onMuzzleComplete() {
		Muzzle.SetActive(false);	
	}	
}
