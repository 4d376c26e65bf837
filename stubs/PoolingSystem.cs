// Stands in for the Advanced Pooling System plugin: a scene object holding named prefabs (the
// prefab's name is its key) that hands out pooled instances by name and takes them back.
using System.Collections.Generic;
using UnityEngine;

public class PoolingSystem : MonoBehaviour {
	public static PoolingSystem Instance;
	public GameObject[] prefabs;
	Dictionary<string, List<GameObject>> pools = new Dictionary<string, List<GameObject>> ();
	Dictionary<GameObject, string> keys = new Dictionary<GameObject, string> ();
	List<AudioSource> playing = new List<AudioSource> ();

	void Awake () {
		Instance = this;
	}

	// An inactive instance of the named prefab, or a new one; null for an unknown name.
	public GameObject InstantiateAPS (string itemName) {
		List<GameObject> list;
		if (!pools.TryGetValue (itemName, out list))
			pools[itemName] = list = new List<GameObject> ();
		list.RemoveAll (o => o == null);
		GameObject obj = list.Find (o => !o.activeSelf);
		if (obj == null) {
			GameObject prefab = System.Array.Find (prefabs, p => p != null && p.name == itemName);
			if (prefab == null) {
				Debug.LogWarning ("PoolingSystem: no prefab named " + itemName);
				return null;
			}
			obj = Instantiate (prefab);
			obj.name = itemName;
			list.Add (obj);
			keys[obj] = itemName;
		}
		obj.SetActive (true);
		return obj;
	}

	public static void DestroyAPS (GameObject myobject) {
		myobject.SetActive (false);
	}

	// Spawns another instance of the effect's pool where the effect is and emits its particles.
	public static void PlayEffect (GameObject particleEffect, int particlesAmount) {
		GameObject obj = Instance.spawnLike (particleEffect);
		if (obj != null)
			obj.GetComponent<ParticleSystem> ().Emit (particlesAmount);
	}

	// Spawns another instance of the sound's pool where the sound is and plays it; the instance
	// goes back to the pool when it has finished.
	public static void PlaySound (GameObject soundSource) {
		GameObject obj = Instance.spawnLike (soundSource);
		if (obj == null)
			return;
		AudioSource audio = obj.GetComponent<AudioSource> ();
		audio.Play ();
		Instance.playing.Add (audio);
	}

	GameObject spawnLike (GameObject source) {
		string key;
		if (!keys.TryGetValue (source, out key))
			key = source.name;
		GameObject obj = InstantiateAPS (key);
		if (obj != null)
			obj.transform.position = source.transform.position;
		return obj;
	}

	void Update () {
		foreach (AudioSource audio in playing.ToArray ()) {
			if (audio == null || !audio.isPlaying) {
				playing.Remove (audio);
				if (audio != null)
					DestroyAPS (audio.gameObject);
			}
		}
	}
}
