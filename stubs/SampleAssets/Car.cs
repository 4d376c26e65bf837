// Stands in for the Unity Sample Assets car: CarController holds the top speed, CarAIControl
// drives its transform toward its target at that speed while the car is on.
using UnityEngine;

namespace UnitySampleAssets.Vehicles.Car {
	public class CarController : MonoBehaviour {
		// Top speed in units per second.
		public float MaxSpeed = 10f;
	}

	[RequireComponent (typeof (CarController))]
	public class CarAIControl : MonoBehaviour {
		public Transform target;
		public bool isCarOn;
		public float speed;				// current speed
		public float acceleration = 10f;
		bool stopping;
		CarController car;

		void Awake () {
			car = GetComponent<CarController> ();
		}

		void Update () {
			if (!isCarOn || target == null)
				return;
			speed = Mathf.MoveTowards (speed, stopping ? 0f : car.MaxSpeed, acceleration * Time.deltaTime);
			if (stopping && speed <= 0f) {
				isCarOn = false;
				return;
			}
			Vector3 goal = target.position;
			transform.LookAt (new Vector3 (goal.x, transform.position.y, goal.z));
			transform.position = Vector3.MoveTowards (transform.position, goal, speed * Time.deltaTime);
		}

		public Transform getTarget () {
			return target;
		}

		public void SetTarget (Transform target) {
			this.target = target;
		}

		// Brakes to a halt, then switches the car off.
		public void slowdownCarandStop () {
			stopping = true;
		}
	}
}
