// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour,
// ScriptableObject and the inspector attributes. Components are plain C# objects; messages
// (Awake, Start, Update, OnTriggerEnter, ...) are found by name, as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objName;
		public virtual string name { get { return objName; } set { objName = value; } }

		static bool Dead (Object o) { return ReferenceEquals (o, null) || o.destroyed; }
		public static bool operator == (Object a, Object b) {
			bool da = Dead (a), db = Dead (b);
			return da || db ? da && db : ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return !Dead (o); }
		public override bool Equals (object o) { return o is Object ? this == (Object)o : o == null && destroyed; }
		public override int GetHashCode () { return base.GetHashCode (); }
		public override string ToString () { return name + " (" + GetType ().Name + ")"; }

		public static T Instantiate<T> (T original) where T : Object { return (T)Cloner.Clone (original, null, null, null); }
		public static T Instantiate<T> (T original, Transform parent) where T : Object { return (T)Cloner.Clone (original, null, null, parent); }
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			return (T)Cloner.Clone (original, position, rotation, null);
		}
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object {
			return (T)Cloner.Clone (original, position, rotation, parent);
		}
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			return Cloner.Clone (original, position, rotation, null);
		}
		public static Object Instantiate (Object original) { return Cloner.Clone (original, null, null, null); }

		public static void Destroy (Object obj) { Destroy (obj, 0); }
		public static void Destroy (Object obj, float t) { if (obj) Engine.QueueDestroy (obj, Time.time + t); }
		public static void DestroyImmediate (Object obj) { if (obj) Engine.DestroyNow (obj); }
		/// <summary>
		/// DontDestroyOnLoad on a child object marks that child's root as kept in this stub; Unity
		/// only accepts root GameObjects, or components on them, and logs a warning for anything
		/// else.
		/// </summary>
		public static void DontDestroyOnLoad (Object obj) {
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (go) go.transform.root.gameObject.keep = true;
		}
		public static T FindObjectOfType<T> () where T : Object { return (T)FindObjectOfType (typeof (T)); }
		public static Object FindObjectOfType (Type t) { return FindObjectsOfType (t).FirstOrDefault (); }
		public static Object[] FindObjectsOfType (Type t) {
			var list = new List<Object> ();
			foreach (GameObject go in Engine.objects.ToArray ())
				if (go.activeInHierarchy) {
					if (t.IsInstanceOfType (go)) list.Add (go);
					list.AddRange (go.components.Where (c => t.IsInstanceOfType (c) && !c.destroyed));
				}
			return list.ToArray ();
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool keep, asset;
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject () : this ("New Game Object") { }
		public GameObject (string name, params Type[] types) {
			this.name = name;
			activeSelf = true;
			transform = new Transform ();
			transform.Attach (this);
			components.Add (transform);
			Engine.objects.Add (this);
			foreach (Type t in types) AddComponent (t);
		}

		public bool activeInHierarchy {
			get { return activeSelf && !destroyed && !asset && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		/// <summary>
		/// Any string works as a tag in this stub. CompareTag and the tag searches below just
		/// compare strings. Unity reports an error for a tag that is not defined in the tag
		/// manager.
		/// </summary>
		public bool CompareTag (string t) { return tag == t; }

		public void SetActive (bool value) {
			if (value == activeSelf) return;
			if (Engine.loading) { activeSelf = value; return; }
			List<GameObject> before = transform.Hierarchy ().Where (g => g.activeInHierarchy).ToList ();
			activeSelf = value;
			if (value) {
				foreach (GameObject g in transform.Hierarchy ())
					if (g.activeInHierarchy && !before.Contains (g)) g.Activated ();
			} else {
				foreach (GameObject g in before) g.Deactivated ();
			}
		}
		internal void Activated () {
			foreach (Behaviour b in components.OfType<Behaviour> ().ToArray ()) b.Wake ();
			foreach (Behaviour b in components.OfType<Behaviour> ().ToArray ()) if (b.enabled) b.Call ("OnEnable");
		}
		internal void Deactivated () {
			foreach (Behaviour b in components.OfType<Behaviour> ().ToArray ()) {
				if (b.enabled && b.awoken) b.Call ("OnDisable");
				Engine.StopCoroutines (b, null);
			}
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }
		public Component AddComponent (Type t) {
			foreach (RequireComponent r in t.GetCustomAttributes (typeof (RequireComponent), true))
				foreach (Type need in new[] { r.m_Type0, r.m_Type1 })
					if (need != null && GetComponent (need) == null) AddComponent (need);
			Component c = (Component)Activator.CreateInstance (t, true);
			c.Attach (this);
			components.Add (c);
			if (activeInHierarchy && c is Behaviour && !Engine.loading) {
				Behaviour b = (Behaviour)c;
				b.Wake ();
				if (b.enabled && !b.destroyed) b.Call ("OnEnable");
			}
			return c;
		}

		public T GetComponent<T> () { return (T)(object)GetComponent (typeof (T)); }
		public Component GetComponent (Type t) { return components.FirstOrDefault (c => t.IsInstanceOfType (c) && !c.destroyed); }
		public Component GetComponent (string type) { return components.FirstOrDefault (c => c.GetType ().Name == type && !c.destroyed); }
		public T[] GetComponents<T> () { return components.Where (c => c is T && !c.destroyed).Cast<T> ().ToArray (); }
		public T GetComponentInChildren<T> () { return GetComponentsInChildren<T> (false).FirstOrDefault (); }
		public T GetComponentInChildren<T> (bool includeInactive) { return GetComponentsInChildren<T> (includeInactive).FirstOrDefault (); }
		public T[] GetComponentsInChildren<T> () { return GetComponentsInChildren<T> (false); }
		public T[] GetComponentsInChildren<T> (bool includeInactive) {
			var list = new List<T> ();
			Collect (this, includeInactive, list);
			return list.ToArray ();
		}
		static void Collect<T> (GameObject g, bool inactive, List<T> list) {
			if (!inactive && !g.activeInHierarchy) return;
			list.AddRange (g.GetComponents<T> ());
			foreach (Transform c in g.transform.children.ToArray ()) Collect (c.gameObject, inactive, list);
		}
		/// <summary>
		/// This stub walks up the parents without checking whether each GameObject is active.
		/// Unity's GetComponentInParent without an includeInactive argument skips components on
		/// inactive GameObjects.
		/// </summary>
		public T GetComponentInParent<T> () {
			for (Transform t = transform; t != null; t = t.parent) {
				T c = t.gameObject.GetComponent<T> ();
				if (c != null && !(c is Object && !(c as Object))) return c;
			}
			return default (T);
		}

		public void SendMessage (string methodName) { SendMessage (methodName, null); }
		public void SendMessage (string methodName, object value) {
			if (!activeInHierarchy) return;
			bool received = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToArray ())
				if (!b.destroyed && b.Has (methodName)) {
					received = true;
					b.Call (methodName, value);
				}
			if (!received)
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find (string name) {
			if (name.Contains ("/")) {
				string[] parts = name.TrimStart ('/').Split (new[] { '/' }, 2);
				GameObject root = Engine.objects.FirstOrDefault (g => g.activeInHierarchy && g.transform.parent == null && g.name == parts[0]);
				Transform t = root ? root.transform.Find (parts[1]) : null;
				return t && t.gameObject.activeInHierarchy ? t.gameObject : null;
			}
			return Engine.objects.FirstOrDefault (g => g.activeInHierarchy && g.name == name);
		}
		public static GameObject FindGameObjectWithTag (string tag) { return Engine.objects.FirstOrDefault (g => g.activeInHierarchy && g.tag == tag); }
		public static GameObject[] FindGameObjectsWithTag (string tag) { return Engine.objects.Where (g => g.activeInHierarchy && g.tag == tag).ToArray (); }
	}

	public class Component : Object
	{
		GameObject owner;
		internal virtual void Attach (GameObject g) { owner = g; }
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public bool CompareTag (string t) { return owner.tag == t; }
		public T GetComponent<T> () { return owner.GetComponent<T> (); }
		public Component GetComponent (Type t) { return owner.GetComponent (t); }
		public Component GetComponent (string t) { return owner.GetComponent (t); }
		public T[] GetComponents<T> () { return owner.GetComponents<T> (); }
		public T GetComponentInChildren<T> () { return owner.GetComponentInChildren<T> (); }
		public T GetComponentInChildren<T> (bool includeInactive) { return owner.GetComponentInChildren<T> (includeInactive); }
		public T[] GetComponentsInChildren<T> () { return owner.GetComponentsInChildren<T> (); }
		public T[] GetComponentsInChildren<T> (bool includeInactive) { return owner.GetComponentsInChildren<T> (includeInactive); }
		public T GetComponentInParent<T> () { return owner.GetComponentInParent<T> (); }
		public void SendMessage (string methodName) { owner.SendMessage (methodName); }
		public void SendMessage (string methodName, object value) { owner.SendMessage (methodName, value); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		internal bool awoken, started;
		public bool enabled {
			get { return isEnabled; }
			set {
				if (value == isEnabled) return;
				isEnabled = value;
				if (!gameObject.activeInHierarchy || destroyed) return;
				if (value) { Wake (); Call ("OnEnable"); } else if (awoken) Call ("OnDisable");
			}
		}
		public bool isActiveAndEnabled { get { return isEnabled && !destroyed && gameObject.activeInHierarchy; } }

		internal void Wake () {
			if (awoken || destroyed) return;
			awoken = true;
			Engine.behaviours.Add (this);
			Call ("Awake");
		}

		// message dispatch by name, public or private, on the runtime type and its bases
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		internal static MethodInfo Find (Type type, string name) {
			MethodInfo m;
			if (methods.TryGetValue ((type, name), out m)) return m;
			const BindingFlags f = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods (f).Where (x => x.Name == name && x.GetParameters ().Length <= 1)
					.OrderBy (x => x.GetParameters ().Length).FirstOrDefault ();
			methods[(type, name)] = m;
			return m;
		}
		internal bool Has (string name) { return Find (GetType (), name) != null; }
		internal object Call (string name, object arg = null) {
			MethodInfo m = Find (GetType (), name);
			if (m == null) return null;
			object[] args = new object[m.GetParameters ().Length];
			if (args.Length == 1) args[0] = arg;
			object result = null;
			try {
				result = m.Invoke (this, args);
			} catch (TargetInvocationException e) {
				Debug.LogException (e.InnerException);
				return null;
			}
			// Any message that returns an IEnumerator is started as a coroutine in this stub,
			// including Awake. Unity does not let Awake run as a coroutine.
			if (result is IEnumerator && this is MonoBehaviour) return ((MonoBehaviour)this).StartCoroutine ((IEnumerator)result);
			return result;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine (IEnumerator routine) { return Engine.StartCoroutine (this, routine, null); }
		public Coroutine StartCoroutine (string methodName) { return StartCoroutine (methodName, null); }
		public Coroutine StartCoroutine (string methodName, object value) {
			MethodInfo m = Find (GetType (), methodName);
			if (m == null) { Debug.LogError ("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			object r = m.Invoke (this, m.GetParameters ().Length == 1 ? new[] { value } : new object[0]);
			return r is IEnumerator ? Engine.StartCoroutine (this, (IEnumerator)r, methodName) : null;
		}
		public void StopCoroutine (string methodName) { Engine.StopCoroutines (this, c => c.method == methodName); }
		public void StopCoroutine (IEnumerator routine) { Engine.StopCoroutines (this, c => c.routine == routine); }
		public void StopCoroutine (Coroutine routine) { Engine.StopCoroutines (this, c => c == routine); }
		public void StopAllCoroutines () { Engine.StopCoroutines (this, null); }

		public void Invoke (string methodName, float time) { Engine.invokes.Add (new Engine.Invocation { target = this, method = methodName, due = Time.time + time }); }
		public void CancelInvoke () { Engine.invokes.RemoveAll (i => i.target == this); }
		public void CancelInvoke (string methodName) { Engine.invokes.RemoveAll (i => i.target == this && i.method == methodName); }
		public static void print (object message) { Debug.Log (message); }
	}

	public class ScriptableObject : Object
	{
		/// <summary>
		/// This stub only constructs the object and sends no messages. Unity's CreateInstance also
		/// calls Awake and OnEnable on the new ScriptableObject.
		/// </summary>
		public static T CreateInstance<T> () where T : ScriptableObject { return (T)Activator.CreateInstance (typeof (T), true); }
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		/// <summary>
		/// This stub's attribute holds at most two required types, so AddComponent only checks two.
		/// Unity's RequireComponent also has a three-type constructor with a third field.
		/// </summary>
		public Type m_Type0, m_Type1;
		public RequireComponent (Type t) { m_Type0 = t; }
		public RequireComponent (Type t, Type t1) { m_Type0 = t; m_Type1 = t1; }
	}
	[AttributeUsage (AttributeTargets.Field)] public class SerializeField : Attribute { }
	/// <summary>
	/// This stub discards both arguments. Unity's RangeAttribute keeps them in public min and max
	/// fields.
	/// </summary>
	[AttributeUsage (AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute (float min, float max) { } }
	/// <summary>
	/// This stub discards the text. Unity's TooltipAttribute keeps it in a public tooltip field.
	/// </summary>
	[AttributeUsage (AttributeTargets.Field)] public class TooltipAttribute : Attribute { public TooltipAttribute (string tooltip) { } }
	[AttributeUsage (AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
	[AttributeUsage (AttributeTargets.Class)] public class AddComponentMenu : Attribute { public AddComponentMenu (string menu) { } }
}
