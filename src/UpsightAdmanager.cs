/*
 * Starts the Upsight SDK with the Android credentials, keeps this object alive across scene loads,
 * reports an app open at start and on each resume, and requests placement content on demand.
 */
using UnityEngine; 


public class UpsightAdmanager : MonoBehaviour { 
	
	public string androidAppToken;
	public string androidAppSecret;
	public string iosAppToken; 
	public string iosAppSecret; 

	void Start () { 

		DontDestroyOnLoad(gameObject);

		Upsight.init(androidAppToken, androidAppSecret, null); 

		Upsight.requestAppOpen(); 
	} 


	public void SendContentRequest(string placement)  { 
		Upsight.sendContentRequest (placement, true, true, null); 
		Debug.Log ("+++++++++++++++++++++++++++++++++++++ showing UpSight Placement : " + placement);
	} 

	/// <summary>
	/// Unity passes false when the app returns from pause, which is counted as a new app open.
	/// </summary>
	void OnApplicationPause (bool pauseStatus){
		if (!pauseStatus){
			Upsight.requestAppOpen();
		} 
	} 

	void Update () 
	{ 

	} 
} 
