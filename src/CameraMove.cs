/*
 * Moves the object with the arrow keys at 10 units per second. Left and right move along the X/Z
 * diagonal, and up and down change the height.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour {

	private float posX;
	private float posZ;
	private float posY;

	private int camera_velocity = 10;

	void Start() {
		// The position is cached here and rebuilt from these fields on each key press, so moves
		// made by other scripts are overwritten.
		posX = transform.position.x;
		posY = transform.position.y;
		posZ = transform.position.z;
	}
	
	// Update is called once per frame
	void Update () {
	
		if (Input.GetKey(KeyCode.LeftArrow)){
			// Both axes change by 10 units per second, so the diagonal speed is about 14.1 units
			// per second.
			posX-= camera_velocity * Time.deltaTime;
			posZ+= camera_velocity * Time.deltaTime;
            transform.position = new Vector3(posX, posY, posZ);
		}
		if (Input.GetKey(KeyCode.RightArrow)){
			posX+= camera_velocity * Time.deltaTime;
			posZ-= camera_velocity * Time.deltaTime;
            transform.position = new Vector3(posX, posY, posZ);
		}
		if (Input.GetKey(KeyCode.UpArrow)){
			posY+= camera_velocity * Time.deltaTime;
            transform.position = new Vector3(posX, posY, posZ);
		}
		if (Input.GetKey(KeyCode.DownArrow)){
			posY-= camera_velocity * Time.deltaTime;
            transform.position = new Vector3(posX, posY, posZ);
		}
	}
}
