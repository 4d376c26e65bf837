/*
 * A MonoBehaviour with empty Start and Update, doing nothing when attached.
 */
using UnityEngine;

public class DummyTarget : MonoBehaviour {

	void Start () {
		
	}
	
	void Update () {
		
	}
}
