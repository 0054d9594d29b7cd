// Stand-in for the Google Mobile Ads SDK: serves no ad and prints a line for each thing it does.
using System;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using GoogleMobileAds.Common.Internal;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class BannerView
    {
        IGoogleMobileAdsBannerClient client = new DummyClient();

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            client.CreateBannerView(adUnitId, adSize, position);
        }

        public void LoadAd(AdRequest request) { client.LoadAd(request); }

        public void Show() { client.ShowBannerView(); }

        public void Destroy() { client.DestroyBannerView(); }
    }

    public class InterstitialAd
    {
        IGoogleMobileAdsInterstitialClient client = new DummyClient();

        public InterstitialAd(string adUnitId)
        {
            client.CreateInterstitialAd(adUnitId);
        }

        public void LoadAd(AdRequest request) { client.LoadAd(request); }

        public bool IsLoaded() { return client.IsLoaded(); }

        public void Show() { client.ShowInterstitial(); }

        public void Destroy() { client.DestroyInterstitial(); }
    }
}

namespace GoogleMobileAds.Common.Internal
{
    internal class DummyClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
    {
        AdPosition position;
        bool loaded, destroyed;

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position) { this.position = position; }

        /// <summary>
        /// Loading does not show the banner here, whereas the SDK shows a banner by itself once it
        /// has loaded.
        /// </summary>
        void IGoogleMobileAdsBannerClient.LoadAd(AdRequest request) { Console.WriteLine("banner loaded"); }

        public void ShowBannerView() { Console.WriteLine("banner shown at " + position); }

        public void HideBannerView() { Console.WriteLine("banner hidden"); }

        public void DestroyBannerView() { Console.WriteLine("banner destroyed"); }

        public void CreateInterstitialAd(string adUnitId) { }

        // A destroyed interstitial loads nothing more.
        void IGoogleMobileAdsInterstitialClient.LoadAd(AdRequest request)
        {
            // Loading finishes inside the call, whereas the SDK loads asynchronously and IsLoaded
            // turns true only later.
            loaded = !destroyed;
            Console.WriteLine(destroyed ? "interstitial destroyed, not loaded" : "interstitial loaded");
        }

        public bool IsLoaded() { return loaded; }

        public void ShowInterstitial()
        {
            loaded = false;
            Console.WriteLine("interstitial shown");
        }

        public void DestroyInterstitial()
        {
            loaded = false;
            destroyed = true;
            Console.WriteLine("interstitial destroyed");
        }
    }
}
