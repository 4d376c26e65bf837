// Stands in for the Unity Sample Assets aeroplane AI (used for the helicopter): flies its
// transform toward its target unless StopHeli holds it in place.
using UnityEngine;

namespace UnitySampleAssets.Vehicles.Aeroplane {
	public class AeroplaneAiControl : MonoBehaviour {
		public Transform target;
		public float speed = 10f;
		public bool StopHeli;

		void Update () {
			if (StopHeli || target == null)
				return;
			transform.LookAt (target.position);
			transform.position = Vector3.MoveTowards (transform.position, target.position, speed * Time.deltaTime);
		}
	}
}
