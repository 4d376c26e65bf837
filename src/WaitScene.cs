using UnityEngine;
using UnityEngine.SceneManagement;

public class WaitScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Invoke finds the method by its name string, so renaming loadPlayScene silently stops the
		// load.
		Invoke ("loadPlayScene", 1.0f);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void loadPlayScene(){
		SceneManager.LoadScene ("EnvironmentLoader1");
	}
}
