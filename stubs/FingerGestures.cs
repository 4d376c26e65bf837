// Stands in for the FingerGestures plugin: a drag recognizer and a finger-down detector that read
// the engine's mouse (button 0) each frame and raise their events.
using System;
using UnityEngine;

public class FingerGestures : MonoBehaviour {
	public enum SwipeDirection { Right, Left, Up, Down }
}

public class DragGesture {
	// Pointer movement since the last event, in pixels.
	public Vector2 DeltaMove;
}

public class FingerDownEvent {
}

public class DragRecognizer : MonoBehaviour {
	public event Action<DragGesture> OnGesture;
	bool dragging;
	Vector2 last;

	void Update () {
		Vector2 pos = Input.mousePosition;
		if (Input.GetMouseButtonDown (0)) {
			dragging = true;
			last = pos;
		}
		if (!dragging)
			return;
		if (pos != last && OnGesture != null)
			OnGesture (new DragGesture { DeltaMove = pos - last });
		last = pos;
		if (!Input.GetMouseButton (0))
			dragging = false;
	}
}

public class FingerDownDetector : MonoBehaviour {
	public event Action<FingerDownEvent> OnFingerDown;

	void Update () {
		if (Input.GetMouseButtonDown (0) && OnFingerDown != null)
			OnFingerDown (new FingerDownEvent ());
	}
}
