using UnityEngine;

/// <summary>
/// Survives scene loads and redoes the environment lookup after each one.
/// </summary>
public class EnvironmentManager : MonoBehaviour {
	
	void Start () {
		/// Avoid destroying our current scene when we load the AreaLoader scene ///
		DontDestroyOnLoad( gameObject );
	}

	void OnLevelWasLoaded(int level) {
		OnEnvironmentActivated();
	}
	
	public void OnEnvironmentActivated(){
		// Returns null when no object carries the tag; an undefined tag throws.
		GameObject envPositionLocator = GameObject.FindGameObjectWithTag("EnvironmentPositionLocator");
		if(envPositionLocator != null){
				Sniper3DDayNightCycle dayNight = envPositionLocator.GetComponent<Sniper3DDayNightCycle> ();
				if(dayNight != null){
				}
		}
	}
}
