// Stands in for the LeanTween tweening plugin: moves, scales and rotates objects over time
// on the engine's per-frame tween hook, with the eases, delays and loops the scripts use.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The plugin's LeanTweenType has many more curves, such as easeInQuad and easeOutBounce; this stub
/// knows only these eight.
/// </summary>
public enum LeanTweenType {
	linear, easeOutSine, easeInOutSine, easeInOutCubic, easeInOutExpo, easeInBack, easeOutBack, easeSpring
}

/// <summary>
/// The plugin's LTDescr offers many more setters, such as setLoopCount and setOnUpdate; this stub
/// has only the six below.
/// </summary>
public class LTDescr {
	// Runs on real time (Time.unscaledDeltaTime) instead of scaled time.
	public bool useEstimatedTime;

	internal GameObject obj;
	internal Func<Transform, Vector3> get;
	internal Action<Transform, Vector3> set;
	internal Vector3 to, from, end;
	internal int axis = -1;		// -1 tweens the whole vector, 0..2 one component
	internal bool closest;		// rotations take the shorter way round
	internal float time, delay, passed;
	internal LeanTweenType ease = LeanTweenType.linear;
	internal int loop;			// 0 once, 1 clamp, 2 ping-pong
	internal bool started, backward;
	internal Action onComplete;

	public LTDescr setEase (LeanTweenType easeType) { ease = easeType; return this; }
	public LTDescr setLoopPingPong () { loop = 2; return this; }
	public LTDescr setLoopClamp () { loop = 1; return this; }
	public LTDescr setDelay (float delay) { this.delay = delay; return this; }
	public LTDescr setOnComplete (Action onComplete) { this.onComplete = onComplete; return this; }
	public LTDescr setUseEstimatedTime (bool useEstimatedTime) { this.useEstimatedTime = useEstimatedTime; return this; }

	// Advances by dt; true when the tween has finished.
	internal bool step (float dt) {
		if (delay > 0f) {
			delay -= dt;
			return false;
		}
		Transform t = obj.transform;
		if (!started) {
			started = true;
			from = get (t);
			end = to;
			if (axis >= 0)
				end = with (from, axis, comp (to, axis));
			else if (closest)
				end = new Vector3 (from.x + Mathf.DeltaAngle (from.x, to.x), from.y + Mathf.DeltaAngle (from.y, to.y), from.z + Mathf.DeltaAngle (from.z, to.z));
		}
		passed += dt;
		float r = time > 0f ? Mathf.Clamp01 (passed / time) : 1f;
		Vector3 v = from + (end - from) * LeanTween.easeValue (ease, backward ? 1f - r : r);
		set (t, axis < 0 ? v : with (get (t), axis, comp (v, axis)));
		if (r < 1f)
			return false;
		if (loop == 0)
			return true;
		passed -= time;
		if (loop == 2)
			backward = !backward;
		return false;
	}

	static float comp (Vector3 v, int i) { return i == 0 ? v.x : i == 1 ? v.y : v.z; }
	static Vector3 with (Vector3 v, int i, float f) {
		if (i == 0) v.x = f; else if (i == 1) v.y = f; else v.z = f;
		return v;
	}
}

public static class LeanTween {
	static List<LTDescr> tweens = new List<LTDescr> ();

	static LeanTween () {
		Engine.TweenUpdate += update;
	}

	static void update () {
		foreach (LTDescr d in tweens.ToArray ()) {
			if (!tweens.Contains (d))
				continue;	// cancelled by an earlier callback this frame
			if (d.obj == null) {
				tweens.Remove (d);
				continue;
			}
			if (d.step (d.useEstimatedTime ? Time.unscaledDeltaTime : Time.deltaTime)) {
				tweens.Remove (d);
				if (d.onComplete != null)
					d.onComplete ();
			}
		}
	}

	static LTDescr push (GameObject obj, Vector3 to, float time, int axis, Func<Transform, Vector3> get, Action<Transform, Vector3> set, bool closest = false) {
		LTDescr d = new LTDescr { obj = obj, to = to, time = time, axis = axis, get = get, set = set, closest = closest };
		tweens.Add (d);
		return d;
	}

	static Vector3 pos (Transform t) { return t.position; }
	static void pos (Transform t, Vector3 v) { t.position = v; }
	static Vector3 lpos (Transform t) { return t.localPosition; }
	static void lpos (Transform t, Vector3 v) { t.localPosition = v; }
	static Vector3 scl (Transform t) { return t.localScale; }
	static void scl (Transform t, Vector3 v) { t.localScale = v; }
	static Vector3 rot (Transform t) { return t.eulerAngles; }
	static void rot (Transform t, Vector3 v) { t.eulerAngles = v; }
	static Vector3 lrot (Transform t) { return t.localEulerAngles; }
	static void lrot (Transform t, Vector3 v) { t.localEulerAngles = v; }

	public static LTDescr move (GameObject gameObject, Vector3 to, float time) { return push (gameObject, to, time, -1, pos, pos); }
	public static LTDescr moveX (GameObject gameObject, float to, float time) { return push (gameObject, Vector3.one * to, time, 0, pos, pos); }
	public static LTDescr moveY (GameObject gameObject, float to, float time) { return push (gameObject, Vector3.one * to, time, 1, pos, pos); }
	public static LTDescr moveZ (GameObject gameObject, float to, float time) { return push (gameObject, Vector3.one * to, time, 2, pos, pos); }
	public static LTDescr moveLocal (GameObject gameObject, Vector3 to, float time) { return push (gameObject, to, time, -1, lpos, lpos); }
	public static LTDescr moveLocalX (GameObject gameObject, float to, float time) { return push (gameObject, Vector3.one * to, time, 0, lpos, lpos); }
	public static LTDescr moveLocalY (GameObject gameObject, float to, float time) { return push (gameObject, Vector3.one * to, time, 1, lpos, lpos); }
	public static LTDescr moveLocalZ (GameObject gameObject, float to, float time) { return push (gameObject, Vector3.one * to, time, 2, lpos, lpos); }
	public static LTDescr scale (GameObject gameObject, Vector3 to, float time) { return push (gameObject, to, time, -1, scl, scl); }
	public static LTDescr scaleX (GameObject gameObject, float to, float time) { return push (gameObject, Vector3.one * to, time, 0, scl, scl); }
	public static LTDescr rotate (GameObject gameObject, Vector3 to, float time) { return push (gameObject, to, time, -1, rot, rot, true); }
	public static LTDescr rotateLocal (GameObject gameObject, Vector3 to, float time) { return push (gameObject, to, time, -1, lrot, lrot, true); }
	// Not wrapped: rotateY to 1080 spins three full turns.
	public static LTDescr rotateY (GameObject gameObject, float to, float time) { return push (gameObject, Vector3.one * to, time, 1, rot, rot); }

	public static void cancel (GameObject gameObject) {
		tweens.RemoveAll (d => d.obj == gameObject);
	}

	// Penner's easing curves: fraction of the way at fraction t of the time.
	internal static float easeValue (LeanTweenType type, float t) {
		const float c1 = 1.70158f, c3 = c1 + 1f;
		switch (type) {
		case LeanTweenType.easeOutSine: return Mathf.Sin (t * Mathf.PI / 2f);
		case LeanTweenType.easeInOutSine: return -(Mathf.Cos (Mathf.PI * t) - 1f) / 2f;
		case LeanTweenType.easeInOutCubic: return t < 0.5f ? 4f * t * t * t : 1f - Mathf.Pow (-2f * t + 2f, 3f) / 2f;
		case LeanTweenType.easeInOutExpo:
			if (t <= 0f || t >= 1f) return t;
			return t < 0.5f ? Mathf.Pow (2f, 20f * t - 10f) / 2f : (2f - Mathf.Pow (2f, -20f * t + 10f)) / 2f;
		case LeanTweenType.easeInBack: return c3 * t * t * t - c1 * t * t;
		case LeanTweenType.easeOutBack: return 1f + c3 * Mathf.Pow (t - 1f, 3f) + c1 * Mathf.Pow (t - 1f, 2f);
		case LeanTweenType.easeSpring:
			return (Mathf.Sin (t * Mathf.PI * (0.2f + 2.5f * t * t * t)) * Mathf.Pow (1f - t, 2.2f) + t) * (1f + 1.2f * (1f - t));
		default: return t;
		}
	}
}
