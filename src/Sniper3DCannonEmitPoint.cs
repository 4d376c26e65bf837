using UnityEngine;

/// <summary>
/// Marks the muzzle of a gun. Before the kill shot MouseLook asks the selected gun's point to
/// set its kill shot bullet there, so the bullet leaves from that gun.
/// </summary>
public class Sniper3DCannonEmitPoint : MonoBehaviour {

	public void SetCannonEmitPoint () {
		GameObject bullet = GetComponentInParent<MouseLook> ().killShotBullet;
		bullet.transform.position = transform.position;
		bullet.transform.rotation = transform.rotation;
	}
}
