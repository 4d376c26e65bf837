using UnityEngine;


public class Sniper3DSplashScript : MonoBehaviour {

    public bool ClearPreference;

	// Use this for initialization
	void Start () {

        // Wipes every saved PlayerPrefs value, including tutorial progress.
        if (ClearPreference)
            PlayerPrefs.DeleteAll();
	}
	
	// Update is called once per frame
	void Update () 
    {

	}
}
