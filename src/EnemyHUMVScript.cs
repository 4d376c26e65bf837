using UnityEngine;

/// <summary>
/// The humvee of the waves: drives in and fires its mounted gun; it smokes once destroyed.
/// </summary>
public class EnemyHUMVScript : EnemyScript {
	public ParticleEmitter particles;
	public AudioSource fireSound;

	public void onHUMVSpawnSAD (EnemyDO pData) {
		onSpawn (pData, null);
		particles.emit = false;
	}

	public void onHUMVSpawnPAB (EnemyDO pData, Transform pExit) {
		onSpawn (pData, pExit);
		particles.emit = false;
	}

	public override void OnGunFired () {
		base.OnGunFired ();
		Methods.playSound (fireSound);
	}

	public override void playDeathAnimation () {
		base.playDeathAnimation ();
		particles.emit = true;
	}
}
