// Each test starts as a fresh launch of the game would: on Android, no PlayerPrefs, and the
// game's static flags, counters, singletons and event handlers back at their values before the
// first test.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public abstract class GameTest
{
	static readonly List<KeyValuePair<FieldInfo, object>> initial = typeof (Constants).Assembly.GetTypes ()
		.Where (t => !t.ContainsGenericParameters)
		.SelectMany (t => t.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
		.Where (f => !f.IsLiteral && !f.IsInitOnly)
		.Select (f => new KeyValuePair<FieldInfo, object> (f, f.GetValue (null)))
		.Where (p => p.Value == null || p.Value is ValueType || p.Value is string || p.Value is Delegate).ToList ();

	protected GameTest () {
		PlayerPrefs.DeleteAll ();
		Application.platform = RuntimePlatform.Android;
		foreach (var p in initial) p.Key.SetValue (null, p.Value);
	}
}
