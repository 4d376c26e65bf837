using UnityEngine;
using System.Collections;

/// <summary>
/// A commando's rocket. It flies straight at where its target stood when fired; the player's
/// trigger reads its damage and recycles it, and a miss recycles itself after lifeTime.
/// </summary>
public class RocketScript : MonoBehaviour {
	public float movementSpeed = 20f;
	public float lifeTime = 5f;
	private float damage;

	public void fire (float pDamage, Transform target) {
		damage = pDamage;
		transform.LookAt (target.position);
		StartCoroutine ("flyRoutine");
	}

	public float getDamage () {
		return damage;
	}

	IEnumerator flyRoutine () {
		float timer = 0;
		while (timer < lifeTime) {
			yield return new WaitForEndOfFrame ();
			transform.position += transform.forward * movementSpeed * Time.deltaTime;
			timer += Time.deltaTime;
			yield return Methods._sync (this);
		}
		this.Recycle ();
	}
}
