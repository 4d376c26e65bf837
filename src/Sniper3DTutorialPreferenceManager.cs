using UnityEngine;

/// <summary>
/// Saved flags of the sniper gameplay tutorial.
/// </summary>
public class Sniper3DTutorialPreferenceManager {

	public static bool GetHasBeenThroughGamePlayTutorial () {
		return PlayerPrefs.GetInt("HasBeenThroughGamePlayTutorial", 0) == 1;
	}
}
