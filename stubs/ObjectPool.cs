// Stands in for the ObjectPool plugin: Spawn reuses a recycled (inactive) instance of the same
// prefab or instantiates a new one; Recycle deactivates an instance and keeps it for reuse.
using System.Collections.Generic;
using UnityEngine;

public static class ObjectPool {
	static Dictionary<GameObject, List<GameObject>> pooled = new Dictionary<GameObject, List<GameObject>> ();
	static Dictionary<GameObject, GameObject> spawned = new Dictionary<GameObject, GameObject> ();

	static List<GameObject> poolOf (GameObject prefab) {
		List<GameObject> list;
		if (!pooled.TryGetValue (prefab, out list))
			pooled[prefab] = list = new List<GameObject> ();
		list.RemoveAll (o => o == null);
		return list;
	}

	public static void CreatePool<T> (T prefab, int initialPoolSize = 0) where T : Component {
		List<GameObject> list = poolOf (prefab.gameObject);
		while (list.Count < initialPoolSize) {
			GameObject obj = Object.Instantiate (prefab.gameObject);
			obj.SetActive (false);
			list.Add (obj);
		}
	}

	public static T Spawn<T> (T prefab) where T : Component {
		return Spawn (prefab, prefab.transform.position, prefab.transform.rotation);
	}

	public static T Spawn<T> (T prefab, Vector3 position) where T : Component {
		return Spawn (prefab, position, prefab.transform.rotation);
	}

	public static T Spawn<T> (T prefab, Vector3 position, Quaternion rotation) where T : Component {
		List<GameObject> list = poolOf (prefab.gameObject);
		GameObject obj;
		if (list.Count > 0) {
			obj = list[0];
			list.RemoveAt (0);
			obj.transform.position = position;
			obj.transform.rotation = rotation;
			obj.SetActive (true);
		} else {
			obj = Object.Instantiate (prefab.gameObject, position, rotation);
			obj.SetActive (true);
		}
		spawned[obj] = prefab.gameObject;
		return obj.GetComponent<T> ();
	}

	// An object that did not come from a pool is destroyed.
	public static void Recycle<T> (T obj) where T : Component {
		GameObject go = obj.gameObject;
		GameObject prefab;
		if (!spawned.TryGetValue (go, out prefab)) {
			Object.Destroy (go);
			return;
		}
		spawned.Remove (go);
		go.SetActive (false);
		poolOf (prefab).Add (go);
	}
}

public static class ObjectPoolExtensions {
	public static void CreatePool<T> (this T prefab) where T : Component {
		ObjectPool.CreatePool (prefab);
	}

	public static T Spawn<T> (this T prefab, Vector3 position) where T : Component {
		return ObjectPool.Spawn (prefab, position);
	}

	public static T Spawn<T> (this T prefab, Vector3 position, Quaternion rotation) where T : Component {
		return ObjectPool.Spawn (prefab, position, rotation);
	}

	public static void Recycle<T> (this T obj) where T : Component {
		ObjectPool.Recycle (obj);
	}
}

namespace Extensions.ObjectPool {
	// `using Extensions.ObjectPool;` names this namespace; the pool itself is global.
	internal class NamespacePlaceholder { }
}
