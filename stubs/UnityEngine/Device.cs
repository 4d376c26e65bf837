// Stand-in for Unity's device and global services: Time, Input (fed by the host), PlayerPrefs
// (in memory), Debug (to the console), Application, Screen (1280x720), Cursor, RenderSettings,
// Resources, GUI (draw calls kept for the frame), Gizmos, Physics and SceneManager.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		static float frameDelta;
		public static float deltaTime { get { return Engine.inFixedUpdate ? fixedDeltaTime : frameDelta; } }
		public static float unscaledDeltaTime { get; private set; }
		public static float time { get; private set; }
		public static float unscaledTime { get; private set; }
		/// <summary>
		/// Moves only once per frame, with unscaled time, where Unity's value is the real clock and
		/// also advances within a frame.
		/// </summary>
		public static float realtimeSinceStartup { get { return unscaledTime; } }
		public static int frameCount { get; private set; }
		internal static void BeginFrame (float dt) {
			frameCount++;
			unscaledDeltaTime = dt;
			unscaledTime += dt;
			frameDelta = dt * timeScale;
			time += frameDelta;
		}
		internal static void Reset () {
			timeScale = 1f;
			time = unscaledTime = frameDelta = unscaledDeltaTime = 0;
			frameCount = 0;
		}
	}

	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space, UpArrow, DownArrow, RightArrow, LeftArrow,
		LeftShift, RightShift, LeftControl, RightControl, LeftAlt, RightAlt,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		Mouse0, Mouse1, Mouse2
	}

	public static class Input
	{
		static readonly HashSet<string> held = new HashSet<string> (), down = new HashSet<string> (), up = new HashSet<string> ();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();
		public static Vector3 mousePosition { get; private set; }

		static string Key (KeyCode k) { return k.ToString ().ToLowerInvariant (); }
		static string Key (string name) {
			switch (name.ToLowerInvariant ()) {
			case "up": return "uparrow";
			case "down": return "downarrow";
			case "left": return "leftarrow";
			case "right": return "rightarrow";
			case "left ctrl": return "leftcontrol";
			case "enter": return "return";
			default: return name.ToLowerInvariant ().Replace (" ", "");
			}
		}
		public static bool GetKey (KeyCode k) { return held.Contains (Key (k)); }
		public static bool GetKey (string k) { return held.Contains (Key (k)); }
		public static bool GetKeyDown (KeyCode k) { return down.Contains (Key (k)); }
		public static bool GetKeyDown (string k) { return down.Contains (Key (k)); }
		public static bool GetKeyUp (KeyCode k) { return up.Contains (Key (k)); }
		public static bool GetKeyUp (string k) { return up.Contains (Key (k)); }
		public static bool GetMouseButton (int b) { return held.Contains ("mouse" + b); }
		public static bool GetMouseButtonDown (int b) { return down.Contains ("mouse" + b); }
		public static bool GetMouseButtonUp (int b) { return up.Contains ("mouse" + b); }
		public static bool GetButton (string name) { return held.Contains ("button:" + name); }
		public static bool GetButtonDown (string name) { return down.Contains ("button:" + name); }
		/// <summary>
		/// An unset axis reads 0, and the host's value comes back unsmoothed; Unity throws for an
		/// axis, button or key name that its input settings do not define.
		/// </summary>
		public static float GetAxis (string name) { float v; return axes.TryGetValue (name, out v) ? v : 0; }

		// host side: edges last one frame
		public static void PressKey (string name) { Press (Key (name)); }
		public static void ReleaseKey (string name) { Release (Key (name)); }
		public static void SetButton (string name, bool pressed) { if (pressed) Press ("button:" + name); else Release ("button:" + name); }
		public static void SetAxis (string name, float value) { axes[name] = value; }
		public static void MouseMove (float x, float y) { mousePosition = new Vector3 (x, y, 0); }
		public static void MouseDown (float x, float y, int button = 0) { MouseMove (x, y); Press ("mouse" + button); }
		public static void MouseUp (float x, float y, int button = 0) { MouseMove (x, y); Release ("mouse" + button); }
		static void Press (string k) { if (held.Add (k)) down.Add (k); }
		static void Release (string k) { if (held.Remove (k)) up.Add (k); }
		internal static void EndFrame () { down.Clear (); up.Clear (); }
		internal static void Reset () { held.Clear (); down.Clear (); up.Clear (); axes.Clear (); mousePosition = Vector3.zero; }
	}

	public static class PlayerPrefs
	{
		static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object> ();
		public static int GetInt (string key, int def = 0) { object v; return values.TryGetValue (key, out v) && v is int ? (int)v : def; }
		public static float GetFloat (string key, float def = 0) { object v; return values.TryGetValue (key, out v) && v is float ? (float)v : def; }
		public static string GetString (string key, string def = "") { object v; return values.TryGetValue (key, out v) && v is string ? (string)v : def; }
		public static void SetInt (string key, int value) { values[key] = value; }
		public static void SetFloat (string key, float value) { values[key] = value; }
		public static void SetString (string key, string value) { values[key] = value; }
		public static void DeleteKey (string key) { values.Remove (key); }
		public static void DeleteAll () { values.Clear (); }
		/// <summary>Every stored key and value, for the host to show.</summary>
		public static IEnumerable<KeyValuePair<string, object>> All { get { return values.ToArray (); } }
	}

	public static class Debug
	{
		/// <summary>Every line logged since the last Engine.Reset, for the host and tests.</summary>
		public static readonly List<string> history = new List<string> ();
		public static bool echo = true;
		static void Write (string line) {
			history.Add (line);
			if (echo) Console.WriteLine (line);
		}
		public static void Log (object message) { Write (message == null ? "Null" : message.ToString ()); }
		public static void Log (object message, Object context) { Log (message); }
		public static void LogWarning (object message) { Write ("Warning: " + message); }
		public static void LogError (object message) { Write ("Error: " + message); }
		public static void LogException (Exception e) { Write ("Exception: " + e); }
		public static void DrawLine (Vector3 a, Vector3 b) { }
		public static void DrawLine (Vector3 a, Vector3 b, Color c) { }
	}

	public enum RuntimePlatform { Android, IPhonePlayer, WindowsEditor, OSXEditor, WindowsPlayer, LinuxPlayer }

	public static class Application
	{
		/// <summary>
		/// Android unless set; Unity reports the platform actually running.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static int targetFrameRate = -1;
		public static string loadedLevelName { get { return SceneManagement.SceneManager.GetActiveScene ().name; } }
		// no scene files exist: an additive load adds nothing
		public static void LoadLevelAdditive (string name) { Debug.Log ("LoadLevelAdditive " + name); }
	}

	public static class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		public static bool lockCursor;
	}

	public static class LayerMask
	{
		static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
		/// <summary>
		/// An unknown name is appended and given the next index; Unity returns -1 for a layer name
		/// that is not defined.
		/// </summary>
		public static int NameToLayer (string name) {
			if (!names.Contains (name)) names.Add (name);
			return names.IndexOf (name);
		}
	}

	public static class AndroidJNI
	{
		public static int AttachCurrentThread () { return 0; }
	}

	public static class Cursor
	{
		public static bool visible = true;
	}

	public static class RenderSettings
	{
		public static bool fog;
		public static Color fogColor = Color.clear, ambientLight = Color.black;
		public static float fogStartDistance, fogEndDistance = 300;
	}

	public static class Resources
	{
		// no assets exist: a load answers null, as for a missing path
		public static Object Load (string path) { return null; }
		public static T Load<T> (string path) where T : Object { return null; }
	}

	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public class GUIStyle
	{
		public Texture2D background;
		public GUIStyle () { }
		/// <summary>
		/// Copies only background, so normal and fontSize start fresh, where Unity's copy
		/// constructor copies every setting.
		/// </summary>
		public GUIStyle (GUIStyle other) { background = other.background; }
		public GUIStyleState normal = new GUIStyleState ();
		public int fontSize;
	}
	public class GUIStyleState { public Texture2D background; public Color textColor; }

	public static class GUI
	{
		/// <summary>The draw calls of the current frame's OnGUI, for the host to show.</summary>
		public static readonly List<string> draws = new List<string> ();
		internal static string owner = "";
		static void Draw (string what) { draws.Add (owner + ": " + what); }
		// a texture whose pixels were applied shows its first pixel, the colour it draws in
		static string Pixel (Texture t) { Texture2D p = t as Texture2D; return p != null && p.applied != null ? " pixel " + p.applied[0] : ""; }
		public static int depth;
		public static Color color = Color.white;
		public static void DrawTexture (Rect r, Texture t) { Draw ("texture " + (t ? t.name : "null") + " " + r + " " + color + Pixel (t)); }
		/// <summary>
		/// Scale mode, blending and aspect are ignored, as is the style in the Label overloads
		/// below; Unity draws with them.
		/// </summary>
		public static void DrawTexture (Rect r, Texture t, ScaleMode m, bool alphaBlend, float aspect) { DrawTexture (r, t); }
		public static void Label (Rect r, string text) { Draw ("label \"" + text + "\" " + r + " " + color); }
		public static void Label (Rect r, string text, GUIStyle style) { Label (r, text); }
		public static void Label (Rect r, Texture t, GUIStyle style) { Draw ("label " + (t ? t.name : "null") + " " + r + " " + color + Pixel (t)); }
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawWireSphere (Vector3 c, float r) { }
		public static void DrawSphere (Vector3 c, float r) { }
		public static void DrawLine (Vector3 a, Vector3 b) { }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point, normal;
		public float distance;
		public Transform transform { get { return collider ? (collider.attachedRigidbody ? collider.attachedRigidbody.transform : collider.transform) : null; } }
		public Rigidbody rigidbody { get { return collider ? collider.GetComponent<Rigidbody> () : null; } }
	}

	public static class Physics
	{
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit) {
			RaycastHit[] all = RaycastAll (origin, direction);
			hit = all.FirstOrDefault ();
			return all.Length > 0;
		}
		public static RaycastHit[] RaycastAll (Vector3 origin, Vector3 direction) {
			Ray ray = new Ray (origin, direction);
			var hits = new List<RaycastHit> ();
			foreach (GameObject g in Engine.objects.Where (g => g.activeInHierarchy).ToArray ())
				foreach (Collider c in g.GetComponents<Collider> ()) {
					RaycastHit h;
					if (c.enabled && c.Raycast (ray, out h, Mathf.Infinity)) hits.Add (h);
				}
			// Sorted nearest first; Unity's RaycastAll gives hits in no set order.
			return hits.OrderBy (h => h.distance).ToArray ();
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}
	public static class SceneManager
	{
		internal static string activeScene = "";
		public static void LoadScene (string name) { Engine.LoadScene (name); }
		/// <summary>
		/// A build index becomes the name "Scene" plus that number, unlike Unity, which loads the
		/// scene at that build index.
		/// </summary>
		public static void LoadScene (int index) { Engine.LoadScene ("Scene" + index); }
		public static Scene GetActiveScene () { return new Scene { name = activeScene }; }
	}
}
