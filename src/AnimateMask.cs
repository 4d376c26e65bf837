/*
 * Starts a looping LeanTween animation at Start. With no ScalingObject, it moves depthMask toward
 * targetPosition after a random delay, either ping-ponging or restarting each loop. Otherwise it
 * ping-pongs ScalingObject's x scale to scaleX.
 */
using UnityEngine;
using System.Collections;

public class AnimateMask : MonoBehaviour {
	
	public GameObject depthMask;
	public float shineAnimTime= 2;
	public Vector3 targetPosition;
	public GameObject ScalingObject;
	public float scaleX= 9;
	public float scaleTime =3;
	private float delayTime;
	public bool IsPingPong;

	// Use this for initialization
	void Start()
	{
		if (ScalingObject == null) {

			// Integer Random.Range excludes the maximum, so the duration is 3 or 4 seconds and the
			// delay 4 to 7.
			shineAnimTime = Random.Range (3, 5);
			delayTime = Random.Range (4, 8);
			if (IsPingPong){
			LeanTween.moveLocal (depthMask, targetPosition, shineAnimTime).setLoopPingPong ().setEase
				(LeanTweenType.easeInOutExpo).setDelay (delayTime);
			} else {
				LeanTween.moveLocal (depthMask, targetPosition, shineAnimTime).setLoopClamp ().setEase
				(LeanTweenType.easeInOutExpo).setDelay (delayTime);
			}


		} else {
			LeanTween.scaleX(ScalingObject, scaleX, scaleTime).setLoopPingPong().setEase(LeanTweenType.easeInOutExpo).setDelay(1);
		}
	}

	// Update is called once per frame
	void Update () {


		// Each frame starts another coroutine that rerolls the duration and delay fields three
		// seconds later.
		StartCoroutine (randomizeValues ());
	}

	IEnumerator randomizeValues(){
		yield return new WaitForSeconds (3f);
		// Here the duration range is 3 to 5.
		shineAnimTime = Random.Range (3, 6);
		delayTime = Random.Range (4, 8);

	}


}
