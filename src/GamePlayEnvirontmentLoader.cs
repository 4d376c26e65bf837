/*
 * Additively loads the day scene, then aligns the Environment object's position, scale and
 * rotation with this object's transform.
 */
using UnityEngine;
using System.Collections;

public class GamePlayEnvirontmentLoader : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		Application.LoadLevelAdditive("Dragon_simulator_New_Day");
		StartCoroutine(setEnvirontment());

	}
	
	IEnumerator setEnvirontment() {	

		// Waits for the additive load to add Environment, since Find returns null until it exists.
		yield return new WaitForFixedUpdate ();
		Transform newEnv = GameObject.Find("Environment").transform;
				newEnv.transform.position = gameObject.transform.position;
				newEnv.transform.localScale = gameObject.transform.localScale;
				newEnv.transform.rotation = gameObject.transform.rotation;
		
	}
	
	// Update is called once per frame
	void Update () {	
	}
}
