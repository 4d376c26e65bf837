/*
 * Slides an error panel in with a message and stores a retry callback. Retry runs that callback,
 * then hides the panel and resets the callback to a no-op.
 */
using UnityEngine;

public class ErrorScreenHandler : MonoBehaviour {

	[SerializeField]private TextMesh errorTxt;

	System.Action retryCall = () => {};

	public void ShowErrorScreen (string message, System.Action retryFunction) {
	
		errorTxt.text = message;
		retryCall = retryFunction;
		GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(0);

	}

	public void HideErrorScreen () {
		
		retryCall = () => {};
		GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(1);
	}

	void ErrorRetryPressed() {
	
		retryCall ();
		HideErrorScreen ();
	}

}
