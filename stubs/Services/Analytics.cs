// Stands in for GameAnalytics and the game's GAManager wrapper over it: records and prints
// each event instead of sending it.
using System.Collections.Generic;
using UnityEngine;

namespace GameAnalyticsSDK {
	public enum GAProgressionStatus { Undefined, Start, Complete, Fail }
}

public class GAManager : MonoBehaviour {
	public static List<string> events = new List<string> ();

	public void LogDesignEvent (string eventName) {
		record ("design " + eventName);
	}

	public void LogProgressionEvent (GameAnalyticsSDK.GAProgressionStatus status, string progression01, string progression02, string progression03, int score) {
		record ("progression " + status + " " + progression01 + ":" + progression02 + ":" + progression03 + " " + score);
	}

	static void record (string e) {
		events.Add (e);
		Debug.Log ("GameAnalytics: " + e);
	}
}
