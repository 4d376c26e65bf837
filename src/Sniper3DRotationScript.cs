using UnityEngine;

public class Sniper3DRotationScript : MonoBehaviour {

    public float Speed;
    public Vector3 Axis;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
    {

        // Speed is degrees per second about Axis, frame-rate independent.
        transform.Rotate(Axis, Speed * Time.deltaTime);
	}
}
