using UnityEngine;

/// <summary>
/// The guns of an attacking plane or copter, each a CPU Canon firing from its own transform.
/// A plane passing by fires for planeFireTime seconds; a circling plane and a copter fire until
/// stopFire.
/// </summary>
public class GenericCannonScript : MonoBehaviour {
	public Canon[] canons;
	public float planeFireTime = 3f;

	public void planeFire (GenericMovementScript.MovementType pMovement) {
		startFire ();
		if (pMovement != GenericMovementScript.MovementType.PlaneRotate) {
			CancelInvoke ("stopFire");
			Invoke ("stopFire", planeFireTime);
		}
	}

	public void hcFire () {
		startFire ();
	}

	public void stopFire () {
		for (int i = 0; i < canons.Length; i++)
			canons[i].stopCPUFire ();
	}

	void startFire () {
		// Stopped first so a plane firing again never runs two loops on one gun.
		for (int i = 0; i < canons.Length; i++) {
			canons[i].stopCPUFire ();
			canons[i].setFire (canons[i].transform);
		}
	}
}
