using UnityEngine;

public class HeliTarget : MonoBehaviour {

	/// <summary>
	/// This component only carries stayTime and has no behaviour of its own.
	/// </summary>
	public float stayTime;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
