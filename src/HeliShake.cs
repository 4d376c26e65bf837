/*
 * Bobs the object in local space with three ping-pong sine tweens sized by shakevalue, and Update
 * cancels them all once a kill shot is active or LMC.gameplayOver is set.
 */
using UnityEngine;

public class HeliShake : MonoBehaviour {



	public float shakevalue;
	void Start () {

		// Integer Random.Range excludes 200, so one cycle takes 1.00 to 1.99 seconds.
		LeanTween.moveLocalY(gameObject,transform.localPosition.y - shakevalue, Random.Range(100,200) / 100f).setLoopPingPong().setEase(LeanTweenType.easeInOutSine);
		LeanTween.moveLocalX(gameObject,transform.localPosition.x - 1.5f*shakevalue, 2).setLoopPingPong().setEase(LeanTweenType.easeInOutSine);
		LeanTween.moveLocalZ(gameObject,transform.localPosition.z - 1.2f*shakevalue, 2).setLoopPingPong().setEase(LeanTweenType.easeInOutSine);
	}
	
	void Update () {
	    if(Constants.KillShotActive || LMC.gameplayOver)
			LeanTween.cancel(gameObject);
	}
}
