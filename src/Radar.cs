using UnityEngine;

/// <summary>
/// Switched on when the player takes position.
/// </summary>
public class Radar : MonoBehaviour {
}
