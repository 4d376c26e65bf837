using UnityEngine;
using System.Diagnostics;
using System.Collections.Generic;

public class CustomTapJoyScript : MonoBehaviour
{
	//ENABLE_LOGGING_ANDROID is type (bool)
	private static string ENABLE_LOGGING_ANDROID = "enable_logging" ;
	
	// Use this for initialization
	void Start () {
		if(RuntimePlatform.Android == Application.platform)
		{
			// Attach this thread to the JVM before the plugin calls into Java.
			AndroidJNI.AttachCurrentThread();
		}
		
		//Dictionary to include any Tapjoy-related parameters as action for callback
		Dictionary<string,object> connectFlags = new Dictionary<string,object> ();
		
		// Only Android connects, so elsewhere neither callback fires.
		if(RuntimePlatform.Android == Application.platform)
		{
			//To enabled logging
			connectFlags.Add (ENABLE_LOGGING_ANDROID, true);
			
			//Pass the Tapjoy App ID and the Tapjoy App Private Key as parameters
			TapjoyPlugin.RequestTapjoyConnect("YOUR_TAPJOY_APP_ID", "YOUR_TAPJOY_SECRET_KEY", connectFlags);
		}
	}
	
	//For now, handle connect callbacks here

	void OnEnable ()
	{
		// These are static events, so handlers are removed in OnDisable to avoid calls into a
		// disabled component.
		TapjoyPlugin.connectCallSucceeded += HandleTapjoyConnectSuccess;
		TapjoyPlugin.connectCallFailed += HandleTapjoyConnectFailed;
	}
	
	//Unsubscribe from the callbacks
	void OnDisable ()
	{
		TapjoyPlugin.connectCallSucceeded -= HandleTapjoyConnectSuccess;
		TapjoyPlugin.connectCallFailed -= HandleTapjoyConnectFailed;
	}
	
	//Handle them however you like
	public void HandleTapjoyConnectSuccess ()
	{
		UnityEngine.Debug.Log ("C#: HandleTapjoyConnectSuccess");
		// The action is reported only after a successful connect.
		TapjoyPlugin.ActionComplete ("YOUR_TAPJOY_ACTION_ID");
	}
	
	public void HandleTapjoyConnectFailed ()
	{
		UnityEngine.Debug.Log ("C#: HandleTapjoyConnectFailed");
	}
}
