using UnityEngine;

/// <summary>
/// Sits on the environment's position locator, where EnvironmentManager looks it up after a load.
/// </summary>
public class Sniper3DDayNightCycle : MonoBehaviour {
}
