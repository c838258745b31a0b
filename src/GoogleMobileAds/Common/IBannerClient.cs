#region

using System;
using GoogleMobileAds.Api;

#endregion

namespace GoogleMobileAds.Common
{
    /// <summary>
    ///     Banner client interface. This abstraction allows us to separate Unity
    ///     extension logic from the platform-specific native code.
    /// </summary>
    internal interface IBannerClient
    {
        /// <summary>
        ///     This is called when an ad is loaded in the banner view.
        /// </summary>
        event EventHandler<EventArgs> OnAdLoaded;

        /// <summary>
        ///     This is called when an ad request failed.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        ///     This is called when the ad is clicked, before taking over the
        ///     screen.
        /// </summary>
        event EventHandler<EventArgs> OnAdOpening;

        /// <summary>
        ///     This is called when the ad is closed, after control is returned to the
        ///     application.
        /// </summary>
        event EventHandler<EventArgs> OnAdClosed;

        /// <summary>
        ///     This is called when the ad click caused the user to leave the
        ///     application.
        /// </summary>
        event EventHandler<EventArgs> OnAdLeavingApplication;

        /// <summary>
        ///     Creates a new banner view.
        /// </summary>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        ///     Asynchronously loads the banner ad.
        /// </summary>
        void LoadAd(AdRequest request);

        /// <summary>
        ///     Shows the banner view.
        /// </summary>
        void ShowBannerView();

        /// <summary>
        ///     Hides the banner view.
        /// </summary>
        void HideBannerView();

        /// <summary>
        ///     Destroys the banner view.
        /// </summary>
        void DestroyBannerView();
    }
}
