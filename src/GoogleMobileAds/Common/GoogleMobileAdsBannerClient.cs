using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// An interface to control the platform specific banner views.
    /// </summary>
    internal interface IGoogleMobileAdsBannerClient
    {
        /// <summary>
        /// Method to create a platform specific banner view.
        /// </summary>
        /// <param name="adUnitId">The ad unit id to be used for the banner view.</param>
        /// <param name="adSize">The size of the banner view.</param>
        /// <param name="position">The position of the banner view.</param>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Method to make an AdRequest from the C++ library to load an ad into the banner view.
        /// </summary>
        /// <param name="request">An AdRequest object.</param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Method to show the banner view.
        /// </summary>
        void ShowBannerView();

        /// <summary>
        /// Method to hide the banner view.
        /// </summary>
        void HideBannerView();

        /// <summary>
        /// Method to destroy the banner view.
        /// </summary>
        void DestroyBannerView();
    }

    /// <summary>
    /// An interface to control the platform specific ad listeners.
    /// </summary>
    internal interface IAdListener
    {
        /// <summary>
        /// Method to handle OnAdLoaded event.
        /// </summary>
        void FireAdLoaded();

        /// <summary>
        /// Method to handle OnAdFailedToLoad event.
        /// </summary>
        /// <param name="message">Message of the event.</param>
        void FireAdFailedToLoad(string message);

        /// <summary>
        /// Method to handle OnAdOpened event.
        /// </summary>
        void FireAdOpened();

        /// <summary>
        /// Method to handle OnAdClosing event.
        /// </summary>
        void FireAdClosing();

        /// <summary>
        /// Method to handle OnAdClosed event.
        /// </summary>
        void FireAdClosed();

        /// <summary>
        /// Method to handle OnAdLeftApplication event.
        /// </summary>
        void FireAdLeftApplication();
    }
}
