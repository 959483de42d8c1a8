// Plain stand-ins of the ad services: Unity Ads (UnityEngine.Advertisements) and an AdMob
// interstitial (GoogleMobileAds.Api). Nothing goes to the network; each load or show prints a line.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Show() => Engine.Log("ad: Unity ad shown");
    }
}

namespace GoogleMobileAds.Api
{
    public class AdRequest { }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            UnityEngine.Engine.Log("ad: AdMob interstitial loaded (" + adUnitId + ")");
        }

        public bool IsLoaded() => loaded;

        /// <summary>An interstitial is shown once; another must be loaded after it.</summary>
        public void Show()
        {
            loaded = false;
            UnityEngine.Engine.Log("ad: AdMob interstitial shown");
        }
    }
}
