/*
 * A MonoBehaviour whose empty Start and Update add no behaviour.
 */
using UnityEngine;

public class DummyScript : MonoBehaviour {

	void Start () {
		
	}
	
	void Update () {
		
	}
}
