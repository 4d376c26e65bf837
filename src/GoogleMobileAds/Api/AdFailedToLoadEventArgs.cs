namespace GoogleMobileAds.Api
{
  using System;

  /// <summary>
  /// Describes the params included in the FailedToReceiveAd event.
  /// </summary>
  public class AdFailedToLoadEventArgs : EventArgs
  {
    /// <summary>
    /// Gets or sets the error message for the when an ad loading fails.
    /// </summary>
    public string Message { get; set; }
  }
}
