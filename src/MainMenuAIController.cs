using UnityEngine;
using UnitySampleAssets.Vehicles.Car;
 //waypoint script reference

public class MainMenuAIController : MonoBehaviour {

	private Transform currentTarget;
	private VehicleWaypoint targetWaypoint;

	// Use this for initialization
	void Start () {
		// Caches the car controller's starting target and its waypoint so the radius check in
		// Update has something to compare against from the first frame.
		currentTarget = GetComponent<CarAIControl>().getTarget ();

		targetWaypoint = currentTarget.GetComponent<VehicleWaypoint>();
	}

	// Update is called once per frame
	void Update () {
		//we check the distance with the sqr of the distance so that it doesn't check for square roots every time...try and use this as much as we can as it is a perfomance improvement

		if ((transform.position - currentTarget.position).sqrMagnitude <= (targetWaypoint.radius*targetWaypoint.radius)) { //ie we have met the target
			// Comparing squared distance against squared radius avoids a square root each frame; a
			// radius of 3 means arriving within 9 squared units.
			getNextTarget();

		} 

	}

	void getNextTarget(){
		currentTarget = currentTarget.GetComponent<VehicleWaypoint> ().nextPoint.transform; //gets the next point of the waypoint
		targetWaypoint = currentTarget.GetComponent<VehicleWaypoint> (); //assign current waypoint as the target game object's (in this case the car)'s VehicleWaypoint

		// The controller is handed the new target here, otherwise the car would keep steering at
		// the waypoint it already reached.
		GetComponent<CarAIControl> ().SetTarget ( currentTarget ); //now we overide the old waypoint with the new waypoint we have run

	
	}
}
