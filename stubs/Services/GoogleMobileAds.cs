// Stands in for the Google Mobile Ads (AdMob) plugin's client layer: the listener and client
// interfaces, and Android clients that keep their listener and print that they were made for it.
using UnityEngine;

namespace GoogleMobileAds.Common {
	public interface IAdListener { }
	public interface IGoogleMobileAdsBannerClient { }
	public interface IGoogleMobileAdsInterstitialClient { }
}

namespace GoogleMobileAds.Android {
	using GoogleMobileAds.Common;

	public class AndroidBannerClient : IGoogleMobileAdsBannerClient {
		public IAdListener listener;

		public AndroidBannerClient (IAdListener listener) {
			this.listener = listener;
			Debug.Log ("GoogleMobileAds: banner client created for " + listener);
		}
	}

	public class AndroidInterstitialClient : IGoogleMobileAdsInterstitialClient {
		public IAdListener listener;

		public AndroidInterstitialClient (IAdListener listener) {
			this.listener = listener;
			Debug.Log ("GoogleMobileAds: interstitial client created for " + listener);
		}
	}
}
