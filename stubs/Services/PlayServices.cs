// Stands in for Google Play Games achievements: records and prints each unlock.
using System.Collections.Generic;
using UnityEngine;

public static class PlayServicesManager {
	public static List<string> unlocked = new List<string> ();

	public static void UnlockAchievement (string achievementId) {
		unlocked.Add (achievementId);
		Debug.Log ("PlayServices: unlock " + achievementId);
	}
}
