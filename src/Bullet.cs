using UnityEngine;
using System.Collections;

/// <summary>
/// A cannon bullet. A straight shot flies ahead and hits what its trigger touches; a follow shot
/// homes on its target and hits it once within tolerance. A player's bullet hurts enemies, a CPU
/// bullet hurts the player; each hit leaves a pooled explosion.
/// </summary>
public class Bullet : MonoBehaviour {
	public Explosion explosionPrefab;
	public float shootSpeed;
	public float lifeTime = 3f;

	private bool isPlayerBullet;
	private float damage;
	private bool isFlying;
	private GameObject target;
	private float tolerance;

	public void onSpawn (bool pIsPlayerBullet, float pDamage) {
		isPlayerBullet = pIsPlayerBullet;
		damage = pDamage;
		isFlying = true;
	}

	public void fire () {
		StartCoroutine ("straightRoutine");
	}

	public void startFollowShot (GameObject pTarget, float pSpeed, float pTolerance) {
		target = pTarget;
		shootSpeed = pSpeed;
		tolerance = pTolerance;
		StartCoroutine ("followRoutine");
	}

	IEnumerator straightRoutine () {
		float timer = 0;
		while (timer < lifeTime) {
			yield return new WaitForEndOfFrame ();
			transform.position += transform.forward * shootSpeed * Time.deltaTime;
			timer += Time.deltaTime;
			yield return Methods._sync (this);
		}
		isFlying = false;
		this.Recycle ();
	}

	IEnumerator followRoutine () {
		while (Vector3.Distance (transform.position, target.transform.position) > tolerance) {
			yield return new WaitForEndOfFrame ();
			// A target that is gone leaves the bullet flying straight on.
			if (!target.activeInHierarchy) {
				StartCoroutine ("straightRoutine");
				yield break;
			}
			transform.LookAt (target.transform.position);
			transform.position += transform.forward * shootSpeed * Time.deltaTime;
			yield return Methods._sync (this);
		}
		hit (target);
	}

	void OnTriggerEnter (Collider other) {
		hit (other.gameObject);
	}

	void hit (GameObject other) {
		if (!isFlying)
			return;
		if (isPlayerBullet) {
			EnemyScript enemy = other.GetComponentInParent<EnemyScript> ();
			if (!enemy)
				return;
			enemy.setDamage (damage, transform.position);
		} else {
			PlayerScript player = other.GetComponentInParent<PlayerScript> ();
			if (!player)
				return;
			player.setDamage (damage);
		}
		isFlying = false;
		StopAllCoroutines ();
		explosionPrefab.Spawn (transform.position);
		this.Recycle ();
	}
}
