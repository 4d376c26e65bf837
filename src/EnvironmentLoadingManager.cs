/*
 * Holds an EnvironmentManager reference on an object kept across scene loads. GetInstance finds
 * the scene's EnvironmentLoadingManager on first use and caches it.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnvironmentLoadingManager : MonoBehaviour {
	public EnvironmentManager _Environment;

	public static EnvironmentLoadingManager _INSTANCE;



	public static EnvironmentLoadingManager GetInstance()
	{
		if(_INSTANCE == null)
		{
			_INSTANCE = FindObjectOfType(typeof(EnvironmentLoadingManager)) as EnvironmentLoadingManager;
		}
		
		return _INSTANCE;
	}
	// Use this for initialization
	void Start () {
		DontDestroyOnLoad (this.gameObject);
			}
	
	// Update is called once per frame
	void Update () {
	
	}

}
