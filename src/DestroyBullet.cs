using UnityEngine;
using System.Collections;

/// <summary>
/// An empty shell thrown from the gun after a shot: playAnim flings it out to the side, lets it
/// fall for lifeTime and hands it back to the pool.
/// </summary>
public class DestroyBullet : MonoBehaviour {
	public float throwSpeed = 2f;
	public float lifeTime = 1f;
	const float GRAVITY = 9.8f;

	public void playAnim () {
		StartCoroutine ("throwShell");
	}

	IEnumerator throwShell () {
		Vector3 velocity = (transform.right + transform.up) * throwSpeed;
		float timer = 0;
		while (timer < lifeTime) {
			yield return null;
			velocity.y -= GRAVITY * Time.deltaTime;
			transform.position += velocity * Time.deltaTime;
			transform.Rotate (0, 0, 720 * Time.deltaTime);
			timer += Time.deltaTime;
		}
		this.Recycle ();
	}
}
