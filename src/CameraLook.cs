using UnityEngine;

public class CameraLook : MonoBehaviour {
	#region Variables
	private Camera cam; 
	#endregion

	#region MonoBehaviour

	// Use this for initialization
	void Start () {
		// Read once; a later main camera is not followed.
		cam = Camera.main;
	}
	
	// Update is called once per frame
	void Update () {
		
		transform.LookAt(cam.transform);
	}
	#endregion
}
