// Stands in for the ad services (SDKManager's Unity Ads requests and AdManager's AdMob and
// Chartboost calls): records and prints each request instead of showing an ad.
using System.Collections.Generic;
using UnityEngine;

public class SDKManager {
	static SDKManager instance;

	public static SDKManager GetInstance () {
		if (instance == null)
			instance = new SDKManager ();
		return instance;
	}

	public void AdShowRequest_Unity (int adType, int referralType, string extra) {
		AdManager.record ("AdShowRequest_Unity " + adType + " " + referralType + " " + extra);
	}
}

public static class AdManager {
	public static List<string> requests = new List<string> ();

	public static void RequestAdMobInterstitial () { record ("RequestAdMobInterstitial"); }
	public static void ShowAdmonInterstitial () { record ("ShowAdmonInterstitial"); }
	public static void showChartBoost () { record ("showChartBoost"); }
	public static void showAdmob () { record ("showAdmob"); }
	public static void hideAdmob () { record ("hideAdmob"); }

	internal static void record (string request) {
		requests.Add (request);
		Debug.Log ("Ads: " + request);
	}
}
