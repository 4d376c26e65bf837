using UnityEngine;

[System.Serializable]
public class FPS : MonoBehaviour {
	public float updateInterval;

	private float accum   = 0.0f; // FPS accumulated over the interval
	private int   frames  = 0 ; // Frames drawn over the interval
	private float timeleft; // Left time for current interval

	/// <summary>
	/// A value saved in the inspector replaces this 0.5 default.
	/// </summary>
	public FPS () {
		updateInterval = 0.5f;
	}

	public virtual void Start () {
		if (!(GetComponent<GUIText>())) {
			print ("FramesPerSecond needs a GUIText component!");
			enabled = false;
			return;
		}

		// Default to 60 fps
		Application.targetFrameRate = 60;
		timeleft = updateInterval;
	}

	public virtual void Update () {
		timeleft -= Time.deltaTime;
		// timeScale/deltaTime is this frame's rate. For example, 30 frames that sum to 1800 show
		// 60.00.
		accum += Time.timeScale/ Time.deltaTime;
		++frames;

		// The display refreshes once per interval, and the sums then restart from zero.
		if (timeleft <= 0.0) {
			GetComponent<GUIText>().text = "FPS = " + (accum / frames).ToString("f2");
			timeleft = updateInterval;
			accum = 0.0f;
			frames = 0;
		}
	}

	public virtual void Main () {
	}
}
