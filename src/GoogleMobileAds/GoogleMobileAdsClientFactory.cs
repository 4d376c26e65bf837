/*
 * Returns Android banner and interstitial clients that receive the given listener, exposed to
 * callers only through the common client interfaces.
 */
namespace GoogleMobileAds
{
  using GoogleMobileAds.Android;
  using GoogleMobileAds.Common;

  internal class GoogleMobileAdsClientFactory
  {
    internal static IGoogleMobileAdsBannerClient GetGoogleMobileAdsBannerClient(
        IAdListener listener)
    {
      return new AndroidBannerClient(listener);
    }

    internal static IGoogleMobileAdsInterstitialClient GetGoogleMobileAdsInterstitialClient(
        IAdListener listener)
    {
      return new AndroidInterstitialClient(listener);
    }
  }
}
