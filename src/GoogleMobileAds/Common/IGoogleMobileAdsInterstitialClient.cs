/*
 * Platform-side interstitial operations: create one for a unit ID, load a request, report whether
 * it is loaded, show it, and destroy it.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common.Internal;

namespace GoogleMobileAds.Common
{
    internal interface IGoogleMobileAdsInterstitialClient
    {
        void CreateInterstitialAd(string adUnitId);

        void LoadAd(AdRequest request);

        bool IsLoaded();

        void ShowInterstitial();

        void DestroyInterstitial();
    }
}
