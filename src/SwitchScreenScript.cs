using UnityEngine;

/// <summary>
/// Lives in the loading scene; Target names the screen to move on to once loading is done.
/// </summary>
public class SwitchScreenScript : MonoBehaviour {
	public static string Target;
}
