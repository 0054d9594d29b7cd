/*
 * Platform-side banner operations: create a banner for a unit ID, size and position, load a
 * request into it, and show, hide or destroy it.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common.Internal;

namespace GoogleMobileAds.Common
{
    internal interface IGoogleMobileAdsBannerClient
    {
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        void LoadAd(AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        void DestroyBannerView();
    }
}
