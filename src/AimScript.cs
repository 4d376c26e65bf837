using UnityEngine;

public class AimScript : MonoBehaviour {
	public float moveSpeed;
	
	bool isMouseDown;
	Vector3 curPos;
	Vector3 prevPos;
	Vector3 differenceVect;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetMouseButtonDown(0))
		{
			isMouseDown = true;
			curPos = Input.mousePosition;
		}
		
		if (Input.GetMouseButtonUp(0))
		{
			isMouseDown = false;
		}
		
		if (isMouseDown == true)
		{
			prevPos = curPos;
			curPos = Input.mousePosition;
			differenceVect = prevPos - curPos;
			var euler = transform.eulerAngles;
			// Mouse y change is added to the pitch and x change to the yaw, in degrees, with roll
			// forced to zero.
			transform.eulerAngles = new Vector3(euler.x + differenceVect.y, euler.y+differenceVect.x, 0);
		}
	
	}
}
