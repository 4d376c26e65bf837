// Stands in for the Unity Sample Assets 2D platformer character: walks its transform
// sideways (slower when crouching) and jumps in an arc back to its starting height.
using UnityEngine;

namespace UnitySampleAssets._2D {
	public class PlatformerCharacter2D : MonoBehaviour {
		public float maxSpeed = 10f;
		public float crouchSpeed = 0.36f;
		public float jumpSpeed = 8f;
		float velocityY;
		float groundY;
		bool grounded = true;

		void Awake () {
			groundY = transform.position.y;
		}

		// Called from FixedUpdate.
		public void Move (float move, bool crouch, bool jump) {
			float dt = Time.fixedDeltaTime;
			if (crouch)
				move *= crouchSpeed;
			if (jump && grounded) {
				grounded = false;
				velocityY = jumpSpeed;
			}
			Vector3 p = transform.position;
			p.x += move * maxSpeed * dt;
			if (!grounded) {
				velocityY -= 9.81f * dt;
				p.y += velocityY * dt;
				if (p.y <= groundY) {
					p.y = groundY;
					grounded = true;
				}
			}
			transform.position = p;
		}
	}
}
