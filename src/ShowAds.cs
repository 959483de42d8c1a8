using GoogleMobileAds.Api;
using UnityEngine.Advertisements;

/// <summary>
/// Lazily created plain-class singleton, like GameManager: holds the AdMob interstitial, loaded
/// when the instance is first made and again after each show, and shows Unity ads.
/// </summary>
public class ShowAds
{
    private static ShowAds instance;
    private InterstitialAd interstitial;
    private const string interstitialUnitId = "interstitial";

    private ShowAds()
    {
        InitializeAdmobInterstitial();
    }
    public static ShowAds Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ShowAds();
            }
            return instance;
        }
    }
    public void InitializeAdmobInterstitial()
    {
        interstitial = new InterstitialAd(interstitialUnitId);
        interstitial.LoadAd(new AdRequest());
    }
    public void ShowAdmobInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }
    public void ShowUnityAd()
    {
        Advertisement.Show();
    }
}
