// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): no ad service is reached. An
// interstitial loads at once and, when shown, prints that it was shown and must be loaded again.
// Only what the game calls. Not the SDK's code.
using System;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) => Console.WriteLine("Mobile Ads initialised for " + appId);
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) => this.adUnitId = adUnitId;
        public void LoadAd(AdRequest request) => loaded = true;
        public bool IsLoaded() => loaded;

        public void Show()
        {
            Console.WriteLine("Interstitial ad shown: " + adUnitId);
            loaded = false;
        }

        public void Destroy() => loaded = false;
    }
}
