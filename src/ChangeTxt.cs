using UnityEngine;

/// <summary>
/// Added to the HUD object at start; callers use none of its members.
/// </summary>
public class ChangeTxt : MonoBehaviour {
}
