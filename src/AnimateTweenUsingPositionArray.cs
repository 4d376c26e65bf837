using UnityEngine;

/// <summary>
/// Slides this object between the local positions in the array; callers use 0 for on screen and 1
/// for off screen.
/// </summary>
public class AnimateTweenUsingPositionArray : MonoBehaviour {
	public Vector3[] positions;
	public float tweenTime = 0.5f;
	public LeanTweenType easeType = LeanTweenType.easeOutBack;

	public void MoveToPostion (int index) {
		MoveToPostion(index, false, 0f);
	}

	/// <summary>
	/// Starts the slide after delay seconds, or jumps there at once when instant. A new move
	/// replaces one still running or waiting.
	/// </summary>
	public void MoveToPostion (int index, bool instant, float delay) {
		LeanTween.cancel(gameObject);
		if (instant) {
			transform.localPosition = positions[index];
			return;
		}
		LeanTween.moveLocal(gameObject, positions[index], tweenTime).setDelay(delay).setEase(easeType);
	}
}
