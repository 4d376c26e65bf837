using UnityEngine;

/// <summary>
/// The simple foot soldier of the waves: runs in on foot and fires his rifle.
/// </summary>
public class EnemySoldierScript : EnemyScript {
	public AudioSource stepSound;
	public AudioSource fireSound;

	public void onSoldierSpawnSAD (EnemyDO pData) {
		onSpawn (pData, null);
	}

	public void onSoldierSpawnPAB (EnemyDO pData, Transform pExit) {
		onSpawn (pData, pExit);
	}

	public void playStepSound () {
		Methods.playSound (stepSound);
	}

	public override void OnGunFired () {
		base.OnGunFired ();
		Methods.playSound (fireSound);
	}
}
