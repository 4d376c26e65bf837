using UnityEngine;
using System.Collections;

/// <summary>
/// The spark of a bullet hitting a vehicle: plays on every enable and goes after lifeTime.
/// </summary>
public class BulletHit : MonoBehaviour {
	public ParticleSystem particles;
	public float lifeTime = 1f;

	void OnEnable () {
		particles.Play ();
		StartCoroutine ("remove");
	}

	IEnumerator remove () {
		yield return new WaitForSeconds (lifeTime);
		this.Recycle ();
	}
}
