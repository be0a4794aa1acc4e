using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// An interface to control the platform specific interstitial ads.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        /// <summary>
        /// Method to create a platform specific interstitial ad object.
        /// </summary>
        /// <param name="adUnitId">The ad unit id to be used for the interstitial ad.</param>
        void CreateInterstitialAd(string adUnitId);

        /// <summary>
        /// Method to make an AdRequest from the C++ library to load an ad into the interstitial ad
        /// object.
        /// </summary>
        /// <param name="request">An AdRequest object.</param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Method to inform wether the interstitial ad is ready to be shown.
        /// </summary>
        bool IsLoaded();

        /// <summary>
        /// Method to show the interstitial ad.
        /// </summary>
        void ShowInterstitial();    
        
        /// <summary>
        /// Method to destroy the platform specific interstitial ad object.
        /// </summary>
        void DestroyInterstitial();
    }
}
