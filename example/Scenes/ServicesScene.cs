// Scene "services": the ad and analytics objects a menu scene holds (Upsight, Tapjoy, GAManager)
// and the ad plugin's views that ask GoogleMobileAdsClientFactory for their clients.
using GoogleMobileAds;
using GoogleMobileAds.Common;
using UnityEngine;

public static class ServicesScene
{
	public static void Build () {
		UpsightAdmanager upsight = Scenes.Add<UpsightAdmanager> ("UpsightAdmanager");
		upsight.androidAppToken = "ANDROID_TOKEN";
		upsight.androidAppSecret = "ANDROID_SECRET";
		Scenes.Add<CustomTapJoyScript> ("TapJoy");
		Scenes.Add<GAManager> ("GAManager");
		Scenes.Add<AdViews> ("AdViews");
	}
}

// Stands in for the ad plugin's BannerView and InterstitialAd, missing from the program: the
// listener they hand the factory, keeping the clients it gives back.
public class AdViews : MonoBehaviour, IAdListener
{
	public IGoogleMobileAdsBannerClient banner;
	public IGoogleMobileAdsInterstitialClient interstitial;

	public void RequestClients () {
		banner = GoogleMobileAdsClientFactory.GetGoogleMobileAdsBannerClient (this);
		interstitial = GoogleMobileAdsClientFactory.GetGoogleMobileAdsInterstitialClient (this);
	}
}
