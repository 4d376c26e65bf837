/*
 * Flies a rocket tilted upward along its forward axis for about three seconds. It then turns once
 * toward the target's position at that moment and flies straight on without end.
 */
using UnityEngine;
using System.Collections;

public class ShipRocketScript : MonoBehaviour {
	public float movementSpeed;
	private int damage;
	private Transform targetTransform;
	private float timer = 0;
	private float fireTime = 3f;

	public void fire( int pDamage, Transform target) {
		this.damage = pDamage;
		this.targetTransform = target;
		transform.eulerAngles = new Vector3(-60, 0, 0);
		StartCoroutine( this.goUpCoroutine());
	}
	
	public int getDamage() {
		return damage;
	}
	IEnumerator goUpCoroutine() {
		while( timer <= fireTime) {
			yield return new WaitForEndOfFrame();
			transform.position += transform.forward * movementSpeed * Time.deltaTime;
			timer += Time.deltaTime;
			yield return Methods._sync(this);
		}
		// Resetting here lets a pooled rocket repeat the climb phase when it is fired again.
		timer = 0;
		transform.LookAt( targetTransform.position);
		while( true) {
			yield return new WaitForEndOfFrame();
			transform.position += transform.forward * movementSpeed * Time.deltaTime;
			yield return Methods._sync(this);
		}
	}
}
