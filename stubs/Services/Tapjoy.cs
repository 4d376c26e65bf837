// Stands in for the Tapjoy plugin: records each request; connecting fails at once, as it does
// on a machine without network. TapjoyConnectSuccess is the native side's success callback.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class TapjoyPlugin {
	public static List<string> requests = new List<string> ();
	public static event Action connectCallSucceeded;
	public static event Action connectCallFailed;

	public static void RequestTapjoyConnect (string appID, string secretKey, Dictionary<string, object> flags) {
		record ("RequestTapjoyConnect " + appID);
		if (connectCallFailed != null)
			connectCallFailed ();
	}

	public static void TapjoyConnectSuccess (string message) {
		if (connectCallSucceeded != null)
			connectCallSucceeded ();
	}

	public static void ActionComplete (string actionID) {
		record ("ActionComplete " + actionID);
	}

	static void record (string request) {
		requests.Add (request);
		Debug.Log ("Tapjoy: " + request);
	}
}
