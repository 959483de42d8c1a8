/*
 * Plays the main menu and the loading scenes through the host in Play and checks layout, the music
 * object and the ordered sound, url, ad and load lines the engine prints.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void PlayBringsTheLoadingScreenAndRateOpensTheStore()
    {
        Start(0);
        Run("wait 2");
        // These are the positions after the two-second intro, compared to two decimal places.
        Assert.Equal(3.08f, Of("Title").position.y, 2);
        Assert.Equal(-1.02f, Of("Play_Button").position.y, 2);
        // Rate is clicked before Play, so the store url falls between the two Button_Sound lines,
        // ahead of the scene load.
        Run("click Rate_Button", "wait 0.5", "click Play_Button", "wait 0.5");
        InOrder("sound: s_bg", "Play_Button arrived at (0.00, -1.02)", "sound: Button_Sound",
            "open url: https://play.google.com/store/apps/details?id=com.example.bakery.game",
            "sound: Button_Sound", "load scene 1 (Scene1)");
    }

    [Fact]
    public void MusicStartsOnceAndGoesOnAcrossLoads()
    {
        Start(0);
        Run("wait 1");
        // This reloads scene 0 without Start, so the singletons are kept and s_bg must still have
        // been started only once.
        Application.LoadLevel(0);
        Run("wait 1");
        Assert.Equal(1, Count("sound: s_bg"));
        Assert.True(GameObject.Find("s_bg").GetComponent<AudioSource>().isPlaying);
        // GameObject.Find returns only active objects, so deactivating s_bg hides it from Find.
        GameObject.Find("s_bg").SetActive(false);
        Assert.Null(GameObject.Find("s_bg"));
    }

    [Fact]
    public void LoadingScreensReachTheirNextSceneWithTheirAds()
    {
        Start(1);
        Run("wait 5");
        Assert.Equal(1, Of("Bar2").localScale.y, 2);
        Assert.Equal(1, GameObject.Find("Choc").GetComponent<SpriteRenderer>().color.a);
        Run("wait 3");
        InOrder("ad: AdMob interstitial loaded (interstitial)", "ad: AdMob interstitial shown", "DepthMask arrived at (0.00, -5.30)",
            "ad: AdMob interstitial loaded (interstitial)", "load scene 2 (Spawning)");
        Start(3);
        Run("wait 7.3");
        InOrder("DepthMask arrived at (0.00, -5.30)", "ad: Unity ad shown", "load scene 4 (Scene2)");
    }
}
