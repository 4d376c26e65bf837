using UnityEngine;

/// <summary>
/// Counts the seconds of play from the first time the guns are shown.
/// </summary>
public class Timer : MonoBehaviour {
	public float elapsedTime;
	private bool isRunning;

	/// <summary>
	/// Starting again while running keeps the time counted so far.
	/// </summary>
	public void startTime () {
		isRunning = true;
	}

	void Update () {
		if (isRunning) {
			elapsedTime += Time.deltaTime;
		}
	}
}
