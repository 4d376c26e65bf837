// Stands in for the Standard Assets CharacterMotor: moves its transform along the input
// direction that FPSInputController sets each frame.
using UnityEngine;

public class CharacterMotor : MonoBehaviour {
	public Vector3 inputMoveDirection = Vector3.zero;
	public bool inputJump;
	public float speed = 6f;

	void Update () {
		transform.position += inputMoveDirection * speed * Time.deltaTime;
	}
}
