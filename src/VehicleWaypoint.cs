/*
 * Marks one stop in a chain of waypoints that point to each other through nextPoint, drawn in the
 * editor as a sphere of the given radius and a line to the next stop.
 */
using UnityEngine;

public class VehicleWaypoint : MonoBehaviour {

	public float radius = 10.0f;
	[Tooltip("Percentage of a vehicle's max speed to drive at")]
	public float speed = 1.0f;

	public VehicleWaypoint nextPoint;

	void OnDrawGizmos() {
		Gizmos.color = Color.yellow;
		Gizmos.DrawWireSphere(transform.position, radius);

		if (nextPoint != null) {
			Gizmos.color = Color.magenta;
			Gizmos.DrawLine(transform.position, nextPoint.transform.position);
		}
	}
}
