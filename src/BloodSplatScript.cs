using UnityEngine;
using System.Collections;

/// <summary>
/// A pooled blood splat: playSplat plays its particles and hands it back to the pool after
/// lifeTime.
/// </summary>
public class BloodSplatScript : MonoBehaviour {
	public ParticleSystem particles;
	public float lifeTime = 1f;

	public void playSplat () {
		particles.Play ();
		StartCoroutine ("recycleSplat");
	}

	IEnumerator recycleSplat () {
		yield return new WaitForSeconds (lifeTime);
		particles.Stop ();
		this.Recycle ();
	}
}
