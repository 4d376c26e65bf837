// The example's command reader: one command a line, '#' starts a comment. See README.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Reads a script of text commands, drives Engine frames and Input from it, and inspects or calls
/// scene objects and types through reflection, writing every echo, result and error to the one
/// output writer.
/// </summary>
public class CommandReader
{
	readonly TextWriter output;
	// one kept instance per plain class (data holders) for `call TYPE.MEMBER` on instance members
	readonly Dictionary<Type, object> kept = new Dictionary<Type, object> ();
	public CommandReader (TextWriter output) { this.output = output; }

	/// <summary>
	/// Reads until the input ends; a '#' cuts off the rest of its line, so no argument can contain
	/// one, and lines that are blank after trimming are neither echoed nor run.
	/// </summary>
	public void Run (TextReader input) {
		string line;
		while ((line = input.ReadLine ()) != null) {
			int hash = line.IndexOf ('#');
			if (hash >= 0) line = line.Substring (0, hash);
			line = line.Trim ();
			if (line.Length == 0) continue;
			output.WriteLine ("> " + line);
			try {
				Execute (line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
			} catch (Exception e) {
				// Any failure prints one '!' line, including the index error from a missing
				// argument, and the loop goes on with the next line; a method called through
				// reflection has its own exception wrapped, so the inner message is shown.
				output.WriteLine ("! " + (e is TargetInvocationException ? e.InnerException : e).Message);
			}
		}
	}

	public void Execute (string[] w) {
		switch (w[0]) {
		case "run": Engine.Run (Float (w[1])); break;
		// Steps once per count; zero or a negative count steps nothing.
		case "frames": for (int i = int.Parse (w[1]); i > 0; i--) Engine.Step (); break;
		// Takes two frames: the key is down during the first step and up during the second, so
		// scripts see one press and release.
		case "key": Input.PressKey (w[1]); Engine.Step (); Input.ReleaseKey (w[1]); Engine.Step (); break;
		case "hold": Input.PressKey (w[1]); break;
		case "release": Input.ReleaseKey (w[1]); break;
		case "mousedown": Input.MouseDown (Float (w[1]), Float (w[2])); break;
		case "mousemove": Input.MouseMove (Float (w[1]), Float (w[2])); break;
		case "mouseup": Input.MouseUp (Float (w[1]), Float (w[2])); break;
		case "axis": Input.SetAxis (w[1], Float (w[2])); break;
		case "button": Input.SetButton (w[1], w[2] == "1"); break;
		case "send":
			// The words after the message name are joined with single spaces and parsed as one
			// argument, so send Player Hit 1,2,3 passes a Vector3; with no such words the message
			// carries null.
			Find (w[1]).SendMessage (w[2], w.Length > 3 ? Parse (string.Join (" ", w.Skip (3))) : null);
			break;
		case "call": Call (w[1], w.Skip (2).Select (Parse).ToArray ()); break;
		case "show": Show (Find (w[1])); break;
		case "prefs":
			foreach (var p in PlayerPrefs.All) output.WriteLine ("  " + p.Key + " = " + Format (p.Value));
			break;
		case "pause": Engine.SendToAll ("OnApplicationPause", true); break;
		case "resume": Engine.SendToAll ("OnApplicationPause", false); break;
		case "quit": Engine.SendToAll ("OnApplicationQuit"); break;
		case "platform": Application.platform = (RuntimePlatform)Enum.Parse (typeof (RuntimePlatform), w[1], true); break;
		case "scene": Scenes.Load (w[1]); break;
		default: throw new ArgumentException ("unknown command " + w[0]);
		}
	}

	// an object by name or path, active or not
	public static GameObject Find (string path) {
		// A single name matches the first object anywhere with that name; for a path, a root
		// object named by the first part is preferred, any object with that name is the fallback,
		// and Transform.Find looks up the rest below it, so Hud/SoundText finds the SoundText
		// child of Hud.
		string[] parts = path.Split ('/');
		GameObject root = Engine.AllObjects.FirstOrDefault (g => g.name == parts[0] && (parts.Length == 1 || g.transform.parent == null))
			?? Engine.AllObjects.FirstOrDefault (g => g.name == parts[0]);
		if (root == null) throw new ArgumentException ("no object " + path);
		if (parts.Length == 1) return root;
		Transform t = root.transform.Find (string.Join ("/", parts.Skip (1)));
		if (t == null) throw new ArgumentException ("no object " + path);
		return t.gameObject;
	}

	/// <summary>
	/// Target is TYPE.MEMBER for statics and kept instances, or OBJECT/TYPE.MEMBER for a component
	/// on a scene object; Player/Gun/Canon.Fire splits at the last dot and the last slash before it
	/// into object Player/Gun, type Canon and member Fire. A method is tried first, then a property
	/// or field, which is set from the first argument when there is one and printed either way.
	/// </summary>
	void Call (string target, object[] args) {
		int dot = target.LastIndexOf ('.'), slash = target.LastIndexOf ('/', dot);
		string typeName = target.Substring (slash + 1, dot - slash - 1), member = target.Substring (dot + 1);
		object instance = null;
		Type type;
		if (slash >= 0) {
			instance = Find (target.Substring (0, slash)).GetComponents<Component> ().First (c => c.GetType ().Name == typeName);
			type = instance.GetType ();
		} else {
			// The assembly of Methods is searched before all loaded assemblies, so its type wins
			// over a same-named one elsewhere; Assembly.GetType needs the namespace-qualified
			// name.
			type = AppDomain.CurrentDomain.GetAssemblies ().Prepend (typeof (Methods).Assembly).Select (a => a.GetType (typeName)).FirstOrDefault (t => t != null);
			if (type == null) throw new ArgumentException ("no type " + typeName);
		}
		const BindingFlags flags = BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance | BindingFlags.FlattenHierarchy;
		// Overloads are told apart only by argument count; among overloads with the same count,
		// the first one reflection returns is used.
		MethodInfo method = type.GetMethods (flags).FirstOrDefault (m => m.Name == member && m.GetParameters ().Length == args.Length);
		if (method != null) {
			object[] converted = method.GetParameters ().Select ((p, i) => Convert (args[i], p.ParameterType)).ToArray ();
			object result = method.Invoke (method.IsStatic ? null : instance ?? Kept (type), converted);
			if (method.ReturnType != typeof (void)) output.WriteLine ("  " + member + " = " + Format (result));
			return;
		}
		PropertyInfo prop = type.GetProperty (member, flags);
		FieldInfo field = type.GetField (member, flags);
		if (prop == null && field == null) throw new ArgumentException ("no member " + target);
		Type memberType = prop != null ? prop.PropertyType : field.FieldType;
		if (instance == null && !(prop != null ? prop.GetMethod.IsStatic : field.IsStatic)) instance = Kept (type);
		if (args.Length > 0) {
			if (prop != null) prop.SetValue (instance, Convert (args[0], memberType));
			else field.SetValue (instance, Convert (args[0], memberType));
		}
		output.WriteLine ("  " + member + " = " + Format (prop != null ? prop.GetValue (instance) : field.GetValue (instance)));
	}
	/// <summary>
	/// Returns one instance per type, created on first use with the parameterless constructor and
	/// reused afterwards, so a set and a later read act on the same object; Unity objects are
	/// refused because they must be reached through a scene object path.
	/// </summary>
	object Kept (Type type) {
		object o;
		if (typeof (UnityEngine.Object).IsAssignableFrom (type)) throw new ArgumentException (type.Name + " needs OBJECT/");
		if (!kept.TryGetValue (type, out o)) kept[type] = o = Activator.CreateInstance (type);
		return o;
	}

	static object Convert (object value, Type type) {
		if (value == null || type.IsInstanceOfType (value)) return value;
		if (type.IsEnum) return Enum.Parse (type, value.ToString (), true);
		// For three numbers Parse yields only a Vector3, so a Vector2 parameter takes its x and y
		// and drops z.
		if (type == typeof (Vector2) && value is Vector3) return (Vector2)(Vector3)value;
		if (type == typeof (GameObject)) return Find (value.ToString ());
		if (typeof (Component).IsAssignableFrom (type)) return Find (value.ToString ()).GetComponent (type);
		if (typeof (Delegate).IsAssignableFrom (type)) {	// OBJECT/TYPE.METHOD: that component's method as a callback
			string s = value.ToString ();
			int dot = s.LastIndexOf ('.'), slash = s.LastIndexOf ('/', dot);
			return Delegate.CreateDelegate (type, Find (s.Substring (0, slash)).GetComponents<Component> ().First (c => c.GetType ().Name == s.Substring (slash + 1, dot - slash - 1)), s.Substring (dot + 1));
		}
		if (type == typeof (string)) return value.ToString ();
		// A string such as 4,5 given for an int[] is split on commas, and each item is parsed and
		// converted, which gives {4, 5}.
		if (type.IsArray && value is string) {
			string[] items = ((string)value).Split (',');
			Array a = Array.CreateInstance (type.GetElementType (), items.Length);
			for (int i = 0; i < items.Length; i++) a.SetValue (Convert (Parse (items[i]), type.GetElementType ()), i);
			return a;
		}
		return System.Convert.ChangeType (value, type, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Tries int, then float, then bool, then a three-number vector, and keeps the text as a string
	/// when nothing fits: 3 gives int 3, 3.5 a float, True a bool and 1,2,3 a Vector3, while 1,2
	/// stays a string.
	/// </summary>
	public static object Parse (string s) {
		int i;
		float f;
		bool b;
		if (int.TryParse (s, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) return i;
		if (float.TryParse (s, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) return f;
		if (bool.TryParse (s, out b)) return b;
		string[] v = s.Split (',');
		if (v.Length == 3 && v.All (x => float.TryParse (x, NumberStyles.Float, CultureInfo.InvariantCulture, out f)))
			return new Vector3 (Float (v[0]), Float (v[1]), Float (v[2]));
		return s;
	}
	static float Float (string s) { return float.Parse (s, CultureInfo.InvariantCulture); }

	void Show (GameObject g) {
		Transform t = g.transform;
		// '(hidden)' marks any object that is not active in the hierarchy, whether the object
		// itself or an ancestor is off.
		output.WriteLine ("  " + g.name + (g.activeSelf ? " active" : " inactive") + (g.activeInHierarchy ? "" : " (hidden)")
			+ " position " + Format (t.position) + " rotation " + Format (t.eulerAngles) + " scale " + Format (t.localScale));
		foreach (Component c in g.GetComponents<Component> ()) {
			if (c is Transform) continue;
			output.WriteLine ("  " + c.GetType ().Name + (c is Behaviour && !((Behaviour)c).enabled ? " (disabled)" : ""));
			foreach (MemberInfo m in c.GetType ().GetMembers (BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)) {
				// Members declared by Unity's own base classes are skipped, so only the
				// component's own members are listed.
				if (m.DeclaringType.Assembly == typeof (Component).Assembly && (m.DeclaringType == typeof (Component)
					|| m.DeclaringType == typeof (Behaviour) || m.DeclaringType == typeof (MonoBehaviour) || m.DeclaringType == typeof (UnityEngine.Object))) continue;
				object value;
				try {
					if (m is FieldInfo) value = ((FieldInfo)m).GetValue (c);
					else if (m is PropertyInfo && ((PropertyInfo)m).GetIndexParameters ().Length == 0 && ((PropertyInfo)m).CanRead) value = ((PropertyInfo)m).GetValue (c);
					else continue;
				} catch (Exception) { continue; }
				output.WriteLine ("    " + m.Name + " = " + Format (value));
			}
		}
		foreach (string d in GUI.draws.Where (d => d.StartsWith (g.name + ": "))) output.WriteLine ("  GUI " + d);
	}

	/// <summary>
	/// Order matters: strings are checked before IEnumerable, because a string is enumerable and
	/// would otherwise print as a list of characters.
	/// </summary>
	public static string Format (object v) {
		if (v == null) return "null";
		if (v is UnityEngine.Object) return (UnityEngine.Object)v ? ((UnityEngine.Object)v).name : "null";
		// Negative zero compares equal to 0 and is replaced by 0f, so it never prints as -0; other
		// values keep up to three decimals, so 1.23456 prints as 1.235.
		if (v is float) return ((float)v + 0f == 0 ? 0f : (float)v).ToString ("0.###", CultureInfo.InvariantCulture);
		if (v is Vector3) { Vector3 p = (Vector3)v; return Format (p.x) + "," + Format (p.y) + "," + Format (p.z); }
		if (v is Bounds) return "center " + Format (((Bounds)v).center) + " size " + Format (((Bounds)v).size);
		if (v is string) return "\"" + v + "\"";
		if (v is IEnumerable) return "[" + string.Join (", ", ((IEnumerable)v).Cast<object> ().Take (30).Select (Format)) + "]";
		if (v is DictionaryEntry) return Format (((DictionaryEntry)v).Key) + ": " + Format (((DictionaryEntry)v).Value);
		// the game's plain objects (data holders): their public fields and properties
		if (v.GetType ().Assembly == typeof (Methods).Assembly && !(v is Enum)) {
			const BindingFlags pub = BindingFlags.Public | BindingFlags.Instance;
			return "{" + string.Join (", ", v.GetType ().GetFields (pub).Select (f => f.Name + " = " + Format (f.GetValue (v))).Concat (v.GetType ().GetProperties (pub)
				.Where (p => p.CanRead && p.GetIndexParameters ().Length == 0).Select (p => p.Name + " = " + Format (p.GetValue (v))))) + "}";
		}
		return System.Convert.ToString (v, CultureInfo.InvariantCulture);
	}
}
