/*
 * Drives one pooled bomb. dropBomb shows the mesh, silences and de-collides the particles, and
 * starts a coroutine that moves the bomb down each frame until it is within 0.5 units of the given
 * height. It then plays a sound, hides the mesh, enables the particle emitter and its collider,
 * and recycles itself 1.5 seconds later.
 */
using UnityEngine;
using System.Collections;

public class AirStrikeBomb : MonoBehaviour {

	private const float RECYCLE_TIME = 1.5f;
	public ParticleEmitter particles;

	private float playerY;
	private float diff;
	private float speed = 30f;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void onSpawn()
	{
		GetComponent<Renderer>().enabled = true;
		particles.emit = false;
		particles.GetComponent<Collider>().enabled = false;
	}

	public void dropBomb(float pY)
	{
		onSpawn ();
		playerY = pY;
		StartCoroutine ("drop");
	}

	IEnumerator drop()
	{
		for(;;){

			yield return new WaitForEndOfFrame();

			// The gap is measured before this frame's move, so the stop test sees the previous
			// frame's height.
			diff = Mathf.Abs(transform.position.y-playerY);

			transform.Translate(0,-(speed*Time.deltaTime),0); 
		
			if(diff <= 0.5f)
			{
				StopCoroutine("drop");
				playExplosion();
			}

			yield return Methods._sync(this);
		}
	}

	void playExplosion()
	{
		Methods.playSound(GetComponent<AudioSource>());
		GetComponent<Renderer>().enabled = false;
		particles.GetComponent<Collider>().enabled = true;
		particles.emit = true;
		StartCoroutine ("recycleBomb");
	}

	IEnumerator recycleBomb()
	{
		yield return new WaitForSeconds (RECYCLE_TIME);
		this.Recycle ();
	}
}
