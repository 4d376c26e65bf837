/*
 * On enable, resets the object to full size and shrinks it by the curve over duration seconds,
 * then passes it to Recycle.
 */
using UnityEngine;
using System.Collections;

public class Explosion : MonoBehaviour{

	//animationCurve to use
	public AnimationCurve animationCurve;
	
	//duration in seconds
	public float duration;
	
	void OnEnable()
	{
		StartCoroutine(Shrink());
	}
	
	IEnumerator Shrink()
	{
		transform.localScale = Vector3.one;
		float elapsed = 0.0f;
		while (elapsed < duration)
		{
			// A curve value of 0.25 gives scale 0.75; a duration of zero skips the loop and
			// recycles at once.
			float scale = 1f - animationCurve.Evaluate(elapsed / duration);
			transform.localScale = new Vector3(scale, scale, scale);
			elapsed += Time.deltaTime;
			yield return 0;
		}
		
		this.Recycle();
	}
}
