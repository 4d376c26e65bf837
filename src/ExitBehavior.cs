using UnityEngine;
using System;

/// <summary>
/// The way out of a mission; the HUD ends the game when OnGameOver is raised.
/// </summary>
public class ExitBehavior : MonoBehaviour {
	public static event Action OnGameOver;
}
