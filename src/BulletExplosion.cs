using UnityEngine;
using System.Collections;

/// <summary>
/// The blast of a destroyed vehicle: plays its particles and sound on every enable and goes
/// after lifeTime.
/// </summary>
public class BulletExplosion : MonoBehaviour {
	public ParticleSystem particles;
	public AudioSource sound;
	public float lifeTime = 2f;

	void OnEnable () {
		particles.Play ();
		Methods.playSound (sound);
		StartCoroutine ("remove");
	}

	IEnumerator remove () {
		yield return new WaitForSeconds (lifeTime);
		this.Recycle ();
	}
}
