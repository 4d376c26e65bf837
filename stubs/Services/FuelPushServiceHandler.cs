// Stands in for the push-notification service handler: records and prints the refill
// notification that AppExit would schedule.
using System.Collections.Generic;
using UnityEngine;

public class FuelPushServiceHandler : MonoBehaviour {
	public static List<int> scheduled = new List<int> ();

	// Schedules the "energy full" notification this many milliseconds from now.
	public void AppExit (int delayMillis) {
		scheduled.Add (delayMillis);
		Debug.Log ("Push: notification in " + delayMillis + " ms");
	}
}
