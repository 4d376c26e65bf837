using UnityEngine;

/// <summary>
/// The main menu; isIAPView is true while the in-app purchase screen is in front.
/// </summary>
public class MainMenu : MonoBehaviour {
	public bool isIAPView;
}
