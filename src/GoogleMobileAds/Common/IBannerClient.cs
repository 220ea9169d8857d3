using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// LoadAd, ShowBannerView and HideBannerView act on the view made by CreateBannerView, so it
    /// must be created first.
    /// </summary>
    internal interface IBannerClient
    {
        // Callbacks to alert client app of significant ads events.
        event EventHandler<EventArgs> OnAdLoaded;
        /// <summary>
        /// The only event with its own argument type, carrying the failure details.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<EventArgs> OnAdOpening;
        event EventHandler<EventArgs> OnAdClosed;
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates a banner view using the given ad Unit ID.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Loads a new ad into the banner view.
        void LoadAd(AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        void DestroyBannerView();
    }
}
