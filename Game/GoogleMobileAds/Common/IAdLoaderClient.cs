using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// IAdLoaderClient is a callback interface for ad loader.
    /// </summary>
    public interface IAdLoaderClient
    {
        /// <summary>
        /// Event raised when an ad failes to load.
        /// </summary>
        event System.EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        #region Native Ad Events

        /// <summary>
        /// Event raised when a custom native ad is loaded.
        /// </summary>
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        /// <summary>
        /// Event raised when a native app install ad is loaded.
        /// </summary>
        [Obsolete("NativeAppInstallAd is deprecated. Use UnifiedNativeAd instead.")]
        event EventHandler<NativeAppInstallAdEventArgs> OnNativeAppInstallAdLoaded;

        /// <summary>
        /// Event raised when a native content ad is loaded.
        /// </summary>
        [Obsolete("NativeContentAd is deprecated. Use UnifiedNativeAd instead.")]
        event EventHandler<NativeContentAdEventArgs> OnNativeContentAdLoaded;

        /// <summary>
        /// Event raised when a unified native ad is loaded.
        /// </summary>
        event EventHandler<UnifiedNativeAdEventArgs> OnUnifiedNativeAdLoaded;

        /// <summary>
        /// Event raised when an impression has recorded for a native ad.
        /// </summary>
        event EventHandler<EventArgs> OnNativeAdImpression;

        /// <summary>
        /// Event raised when a native ad was clicked.
        /// </summary>
        event EventHandler<EventArgs> OnNativeAdClicked;

        /// <summary>
        /// Event raised when a native overlay ad is opened.
        /// </summary>
        event EventHandler<EventArgs> OnNativeAdOpening;

        /// <summary>
        /// Event raised when a native overlay ad is closed.
        /// </summary>
        event EventHandler<EventArgs> OnNativeAdClosed;

        /// <summary>
        /// Event raised when a native ad will leave the application.
        /// </summary>
        event EventHandler<EventArgs> OnNativeAdLeavingApplication;

        #endregion

        /// <summary>
        /// Loads the ad loader client with the specified ad request.
        /// </summary>
        void LoadAd(AdRequest request);
    }
}
