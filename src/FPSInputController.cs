/*
 * Each frame, reads the movement axes and jump button and hands them to the CharacterMotor cached
 * in Awake, turning the input into a direction relative to this object's rotation.
 */
using System;
using UnityEngine;

[AddComponentMenu("Character/FPS Input Controller")]
[RequireComponent(typeof(CharacterMotor))]
[Serializable]
public class FPSInputController : MonoBehaviour
{
	private CharacterMotor motor;

	public virtual void Awake()
	{
		this.motor = (CharacterMotor)GetComponent(typeof(CharacterMotor));
	}

	// Update is called once per frame
	public virtual void Update()
	{
		Vector3 directionVector = new Vector3(Input.GetAxis("Horizontal"), 0f, Input.GetAxis("Vertical"));
		// Skipping zero input avoids dividing by a zero length.
		if (directionVector != Vector3.zero)
		{
			float directionLength = directionVector.magnitude;
			directionVector /= directionLength;
			directionLength = Mathf.Min(1f, directionLength);
			// Squaring gives finer control near the centre: a length of 0.5 becomes 0.25, and a
			// diagonal of about 1.41 is clamped to 1 first.
			directionLength *= directionLength;
			directionVector *= directionLength;
		}
		this.motor.inputMoveDirection = base.transform.rotation * directionVector;
		this.motor.inputJump = Input.GetButton("Jump");
	}

	public virtual void Main()
	{
	}
}
