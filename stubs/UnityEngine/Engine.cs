// Stand-in for Unity's player loop. The host (example/tests) drives it: Engine.Step() runs one
// frame of 1/60 s real time, Engine.Run(seconds) runs frames, Engine.Reset() clears the scene.
// Frame order: Start, FixedUpdate steps (then WaitForFixedUpdate, then trigger checks), Update,
// coroutines, Invoke, LateUpdate, tweens, render (OnWillRenderObject), OnGUI, WaitForEndOfFrame,
// destroy queue, scene load.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}
	public class WaitForFixedUpdate : YieldInstruction { }
	public class WaitForEndOfFrame : YieldInstruction { }
	public class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string method;
		internal object waitingFor;
		internal float resumeTime;
		internal int lastFrame;
		internal bool done;
	}

	public static class Engine
	{
		public const float FrameTime = 1f / 60f;
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Behaviour> behaviours = new List<Behaviour> ();
		static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		internal static readonly List<Invocation> invokes = new List<Invocation> ();
		static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>> ();
		static HashSet<(Collider, Collider)> overlaps = new HashSet<(Collider, Collider)> ();
		static float fixedTime;
		static string pendingScene;
		internal static bool inFixedUpdate, loading;

		internal class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public float due;
		}

		/// <summary>Raised once a frame after LateUpdate, for tween libraries.</summary>
		public static event Action TweenUpdate;
		/// <summary>Every live GameObject, for the host to show.</summary>
		public static IEnumerable<GameObject> AllObjects { get { return objects.Where (g => !g.destroyed); } }

		public static void Run (float seconds) {
			int frames = (int)Math.Round (seconds / FrameTime);
			for (int i = 0; i < frames; i++) Step ();
		}

		public static void Step () {
			Time.BeginFrame (FrameTime);
			foreach (Behaviour b in Live ()) {
				if (!b.started) {
					b.started = true;
					b.Call ("Start");
				}
			}
			fixedTime += Time.deltaTime;
			while (fixedTime >= Time.fixedDeltaTime && Time.timeScale > 0) {
				fixedTime -= Time.fixedDeltaTime;
				inFixedUpdate = true;
				Message ("FixedUpdate");
				inFixedUpdate = false;
				Resume (c => c.waitingFor is WaitForFixedUpdate);
				Triggers ();
			}
			Message ("Update");
			Resume (c => c.waitingFor == null || c.waitingFor is WaitForSeconds && Time.time >= c.resumeTime
				|| c.waitingFor is Coroutine && ((Coroutine)c.waitingFor).done);
			foreach (Invocation i in invokes.Where (i => i.due <= Time.time).OrderBy (i => i.due).ToArray ()) {
				if (!invokes.Contains (i)) continue;
				invokes.Remove (i);
				if (i.target && i.target.gameObject.activeInHierarchy) i.target.Call (i.method);
			}
			Message ("LateUpdate");
			TweenUpdate?.Invoke ();
			foreach (Behaviour b in Live ())
				if (b.gameObject.GetComponent<Renderer> () is Renderer r && r.enabled) {
					Camera.current = Camera.main;
					b.Call ("OnWillRenderObject");
				}
			GUI.draws.Clear ();
			foreach (Behaviour b in Live ()) if (b.started && b.isActiveAndEnabled && b.Has ("OnGUI")) {
				GUI.owner = b.name;
				b.Call ("OnGUI");
			}
			Resume (c => c.waitingFor is WaitForEndOfFrame);
			foreach (var d in destroyQueue.Where (d => d.Value <= Time.time).ToArray ()) {
				destroyQueue.Remove (d);
				DestroyNow (d.Key);
			}
			if (pendingScene != null) LoadNow ();
			Input.EndFrame ();
		}

		static IEnumerable<Behaviour> Live () {
			return behaviours.ToArray ().Where (b => b.isActiveAndEnabled);
		}
		static void Message (string name) {
			foreach (Behaviour b in Live ()) if (b.started && b.isActiveAndEnabled) b.Call (name);
		}

		/// <summary>Sends an application message (OnApplicationPause, OnApplicationQuit, ...) to every behaviour.</summary>
		public static void SendToAll (string message, object arg = null) {
			foreach (Behaviour b in Live ()) b.Call (message, arg);
		}

		// coroutines
		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine, string method) {
			Coroutine c = new Coroutine { owner = owner, routine = routine, method = method };
			if (!owner.gameObject.activeInHierarchy) {
				Debug.LogError ("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				c.done = true;
				return c;
			}
			coroutines.Add (c);
			Advance (c);
			return c;
		}
		static void Advance (Coroutine c) {
			c.lastFrame = Time.frameCount;
			bool more;
			try {
				more = c.routine.MoveNext ();
			} catch (Exception e) {
				Debug.LogException (e);
				more = false;
			}
			if (!more || c.done) { Finish (c); return; }
			object y = c.routine.Current;
			if (y is IEnumerator) y = c.owner.StartCoroutine ((IEnumerator)y);
			c.waitingFor = y is YieldInstruction ? y : null;
			if (y is WaitForSeconds) c.resumeTime = Time.time + ((WaitForSeconds)y).seconds;
		}
		static void Finish (Coroutine c) {
			c.done = true;
			coroutines.Remove (c);
		}
		static void Resume (Func<Coroutine, bool> ready) {
			foreach (Coroutine c in coroutines.ToArray ())
				if (!c.done && (c.lastFrame < Time.frameCount || c.waitingFor is WaitForFixedUpdate || c.waitingFor is WaitForEndOfFrame) && ready (c)) {
					if (!c.owner || !c.owner.gameObject.activeInHierarchy) Finish (c);
					else Advance (c);
				}
		}
		internal static void StopCoroutines (Behaviour owner, Func<Coroutine, bool> which) {
			foreach (Coroutine c in coroutines.ToArray ())
				if (c.owner == owner && (which == null || which (c))) Finish (c);
		}

		// triggers: a newly overlapping pair where one side is a trigger
		static void Triggers () {
			// Overlap here means only that the two colliders' world bounds touch. No Rigidbody is
			// needed and layers are not filtered. Unity tests the real collider shapes, needs a
			// Rigidbody on one side, applies the layer collision matrix and also sends
			// OnTriggerStay, which this stub never sends.
			Collider[] all = objects.Where (g => g.activeInHierarchy).SelectMany (g => g.GetComponents<Collider> ())
				.Where (c => c.enabled).ToArray ();
			var now = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++) {
					Collider a = all[i], b = all[j];
					if (!(a.isTrigger || b.isTrigger) || a.gameObject == b.gameObject || !a.bounds.Intersects (b.bounds)) continue;
					now.Add ((a, b));
					if (overlaps.Contains ((a, b))) continue;
					Notify (a, b, "OnTriggerEnter");
				}
			foreach (var p in overlaps.Where (p => !now.Contains (p) && p.Item1 && p.Item2)) Notify (p.Item1, p.Item2, "OnTriggerExit");
			overlaps = now;
		}
		static void Notify (Collider a, Collider b, string message) {
			// Only active and enabled behaviours get the message here. Unity also delivers trigger
			// messages to disabled MonoBehaviours.
			foreach (MonoBehaviour m in a.GetComponents<MonoBehaviour> ()) if (m.isActiveAndEnabled && b) m.Call (message, b);
			foreach (MonoBehaviour m in b.GetComponents<MonoBehaviour> ()) if (m.isActiveAndEnabled && a) m.Call (message, a);
		}

		// destruction
		internal static void QueueDestroy (Object obj, float time) { destroyQueue.Add (new KeyValuePair<Object, float> (obj, time)); }
		internal static void DestroyNow (Object obj) {
			if (!obj) return;
			if (obj is Transform) obj = ((Transform)obj).gameObject;
			if (obj is GameObject) {
				GameObject go = (GameObject)obj;
				foreach (GameObject g in go.transform.Hierarchy ().Reverse ().ToArray ()) {
					if (g.activeInHierarchy) g.Deactivated ();
					foreach (Component c in g.components.ToArray ()) Remove (c);
					g.destroyed = true;
					objects.Remove (g);
				}
				if (go.transform.parent != null) go.transform.parent.children.Remove (go.transform);
			} else if (obj is Component) {
				Component c = (Component)obj;
				if (c is Behaviour && ((Behaviour)c).enabled && c.gameObject.activeInHierarchy) ((Behaviour)c).Call ("OnDisable");
				Remove (c);
				c.gameObject.components.Remove (c);
			} else obj.destroyed = true;
		}
		static void Remove (Component c) {
			if (c is Behaviour) {
				Behaviour b = (Behaviour)c;
				if (b.awoken) b.Call ("OnDestroy");
				StopCoroutines (b, null);
				behaviours.Remove (b);
				invokes.RemoveAll (i => i.target == b);
			}
			c.destroyed = true;
		}

		// scene loading: a loaded scene is empty; objects kept by DontDestroyOnLoad survive
		internal static void LoadScene (string name) { pendingScene = name; }
		static void LoadNow () {
			string name = pendingScene;
			pendingScene = null;
			foreach (GameObject g in objects.Where (g => g.transform.parent == null && !g.keep).ToArray ()) DestroyNow (g);
			SceneManagement.SceneManager.activeScene = name;
			Debug.Log ("Loaded scene " + name);
			// The level argument is always 0 here. Unity passes the build index of the scene that
			// was loaded.
			SendToAll ("OnLevelWasLoaded", 0);
		}

		/// <summary>Makes the object a prefab asset: never active itself, its copies are.</summary>
		public static GameObject AsPrefab (GameObject g) { g.asset = true; return g; }

		/// <summary>Scene loading: objects built between these two calls get Awake and OnEnable
		/// only at EndLoad, after the host has set their inspector values.</summary>
		public static void BeginLoad () { loading = true; }
		public static void EndLoad () {
			loading = false;
			foreach (GameObject g in objects.ToArray ()) if (g.activeInHierarchy) g.Activated ();
		}

		/// <summary>Clears every object (OnDisable and OnDestroy, as an unload sends), coroutine and
		/// timer and restarts time; PlayerPrefs and the platform stay.</summary>
		public static void Reset () {
			foreach (GameObject g in objects.Where (g => g.transform.parent == null).ToArray ()) DestroyNow (g);
			objects.Clear ();
			behaviours.Clear ();
			coroutines.Clear ();
			invokes.Clear ();
			destroyQueue.Clear ();
			overlaps.Clear ();
			fixedTime = 0;
			pendingScene = null;
			loading = false;
			Time.Reset ();
			Input.Reset ();
			GUI.draws.Clear ();
			Debug.history.Clear ();
			Random.InitState (0);
			SceneManagement.SceneManager.activeScene = "";
			Camera.current = null;
		}
	}

	// Instantiate: a deep copy of the hierarchy; fields copied, references into the copy remapped
	static class Cloner
	{
		internal static Object Clone (Object original, Vector3? pos, Quaternion? rot, Transform parent) {
			if (original is ScriptableObject) {
				Object so = (Object)Activator.CreateInstance (original.GetType (), true);
				CopyFields (original, so, new Dictionary<Object, Object> ());
				return so;
			}
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object> ();
			GameObject copy = Build (source, map);
			copy.name = source.name + "(Clone)";
			foreach (var pair in map.ToArray ())
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields (pair.Key, pair.Value, map);
			Transform t = copy.transform;
			if (parent != null) t.SetParent (parent, pos.HasValue);
			if (pos.HasValue) { t.position = pos.Value; t.rotation = rot.Value; }
			else if (parent != null) { t.localPosition = source.transform.localPosition; t.localRotation = source.transform.localRotation; }
			if (!Engine.loading) foreach (GameObject g in t.Hierarchy ()) if (g.activeInHierarchy) g.Activated ();
			return original is GameObject ? copy : map[original];
		}
		static GameObject Build (GameObject src, Dictionary<Object, Object> map) {
			GameObject g = new GameObject (src.name) { tag = src.tag, layer = src.layer };
			g.SetActive (src.activeSelf);
			map[src] = g;
			map[src.transform] = g.transform;
			g.transform.localPosition = src.transform.localPosition;
			g.transform.localRotation = src.transform.localRotation;
			g.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components.Where (c => !(c is Transform) && !c.destroyed)) {
				Component n = (Component)Activator.CreateInstance (c.GetType (), true);
				n.Attach (g);
				g.components.Add (n);
				map[c] = n;
			}
			foreach (Transform child in src.transform.children) {
				GameObject cg = Build (child.gameObject, map);
				cg.transform.SetParent (g.transform, false);
			}
			return g;
		}
		static void CopyFields (Object from, Object to, Dictionary<Object, Object> map) {
			bool engineType = from.GetType ().Assembly == typeof (Object).Assembly;
			for (Type t = from.GetType (); t != typeof (Component) && t != typeof (Object) && t != null; t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.DeclaringType == typeof (Behaviour) && f.Name != "isEnabled") continue;
					// Unity serializes no multidimensional arrays: a copy's are left null
					bool serialized = (f.IsPublic || f.IsDefined (typeof (SerializeField), false) || engineType) && !(f.FieldType.IsArray && f.FieldType.GetArrayRank () > 1);
					if (!serialized || f.IsDefined (typeof (NonSerializedAttribute), false) || f.IsInitOnly) continue;
					// Plain class instances and dictionaries are copied by reference, so a clone
					// shares them with its source. Unity deep-copies serializable class fields and
					// leaves fields of unserializable types, such as Dictionary, at their initial
					// values.
					f.SetValue (to, Remap (f.GetValue (from), map));
				}
			}
		}
		static object Remap (object v, Dictionary<Object, Object> map) {
			Object o = v as Object;
			if (o != null) return map.TryGetValue (o, out Object r) ? r : v;
			if (v is Array) {
				Array a = (Array)((Array)v).Clone ();
				for (int i = 0; i < a.Length; i++) a.SetValue (Remap (a.GetValue (i), map), i);
				return a;
			}
			if (v is IList && v.GetType ().IsGenericType) {
				IList l = (IList)Activator.CreateInstance (v.GetType ());
				foreach (object e in (IList)v) l.Add (Remap (e, map));
				return l;
			}
			return v;
		}
	}
}
