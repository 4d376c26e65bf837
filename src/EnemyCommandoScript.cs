using UnityEngine;

/// <summary>
/// The rocket commando of the waves: instead of rifle fire each shot is a rocket from the muzzle,
/// which hurts the player when it reaches him.
/// </summary>
public class EnemyCommandoScript : EnemyScript {
	public Transform muzzle;
	public AudioSource fireSound;

	public void onRocketSpawnSAD (EnemyDO pData) {
		onSpawn (pData, null);
	}

	public void onRocketSpawnPAB (EnemyDO pData, Transform pExit) {
		onSpawn (pData, pExit);
	}

	public override void OnGunFired () {
		Methods.playSound (fireSound);
		RocketScript rocket = PoolHandler.Instance.getRocket (muzzle.position);
		rocket.fire (myData.damage, getTarget ().transform);
	}
}
