using UnityEngine;
using System.Collections;

/// <summary>
/// The muzzle fire of a shot: fire turns it to the gun's angles, gives it the gun's material
/// (one of four variants) and plays it; it goes back to the pool after lifeTime.
/// </summary>
public class FireEffectParticleScript : MonoBehaviour {
	public ParticleSystem particles;
	public Material[] materials;
	public float lifeTime = 0.5f;

	public void fire (Vector3 angle, int matId) {
		transform.eulerAngles = angle;
		particles.GetComponent<Renderer> ().material = materials[matId];
		particles.Play ();
		StartCoroutine ("recycleFire");
	}

	IEnumerator recycleFire () {
		yield return new WaitForSeconds (lifeTime);
		this.Recycle ();
	}
}
