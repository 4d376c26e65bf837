using UnityEngine;

public class Sniper3DLevelWindow : MonoBehaviour {

	/// <summary>
	/// Constants.LevelType holds one of these names for the level being played.
	/// </summary>
	public enum LevelType {
		Mission,
		Survival
	}
}
