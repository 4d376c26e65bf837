// Stands in for the Upsight analytics/ads plugin: records and prints each request.
using System.Collections.Generic;
using UnityEngine;

public static class Upsight {
	public static List<string> requests = new List<string> ();

	public static void init (string appToken, string appSecret, string gcmProjectNumber) {
		record ("init " + appToken);
	}

	public static void requestAppOpen () {
		record ("requestAppOpen");
	}

	public static void sendContentRequest (string placementID, bool showsOverlayImmediately, bool shouldAnimate, Dictionary<string, object> dimensions) {
		record ("sendContentRequest " + placementID);
	}

	/// <summary>
	/// Nothing is sent, unlike the real plugin.
	/// </summary>
	static void record (string request) {
		requests.Add (request);
		Debug.Log ("Upsight: " + request);
	}
}
