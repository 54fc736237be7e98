/*
 * Checks three things: one ad manager instance survives a level load and a second copy is
 * destroyed; banners and interstitials show, with their event messages in order; and motion-vector
 * materials share a cached shader until it is destroyed.
 */
using System.IO;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class AdTests : GameTest
{
    /// <summary>
    /// Reads a non-public instance field of the ad script by reflection; a name that matches no
    /// field makes GetField return null and GetValue throw.
    /// </summary>
    static InterstitialAd Loaded(GoogleMobileAdsDemoScript ads, string field) =>
        (InterstitialAd)typeof(GoogleMobileAdsDemoScript).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ads);

    [Fact]
    public void OneAdManagerSurvivesLoadsAndShowsBannersAndInterstitials()
    {
        Scenes.Menu();
        EngineLoop.Step(0.1f);
        var ads = GoogleMobileAdsDemoScript.Instance;
        Application.LoadLevel("ChooseCar");
        EngineLoop.Step(0.1f);
        Assert.Same(ads, GameObject.Find("Add").GetComponent<GoogleMobileAdsDemoScript>());
        var copy = Scenes.Add<GoogleMobileAdsDemoScript>("Add");
        EngineLoop.Step(0.1f);
        Assert.False(copy);
        Assert.Same(ads, GoogleMobileAdsDemoScript.Instance);

        ads.showB();
        Assert.True(Scenes.Banner().OnScreen);
        ads.HideBannerAds();
        Assert.False(Scenes.Banner().OnScreen);

        bool shown = false, videoShown = false;
        Loaded(ads, "interstitial").AdOpened += (sender, args) => shown = true;
        var stdout = System.Console.Out;
        var log = new StringWriter();
        System.Console.SetOut(log);
        ads.showI();
        // Nothing may open during the first 1.9 s, and the opened message must come in the next
        // 0.1 s step; clearing the log in between leaves only that step to inspect.
        EngineLoop.Run(1.9f);
        string before = log.ToString();
        log.GetStringBuilder().Clear();
        EngineLoop.Step(0.1f);
        System.Console.SetOut(stdout);
        Assert.DoesNotContain("HandleInterstitialOpened", before);
        string[] lines = log.ToString().Split('\n');
        int closed = System.Array.FindIndex(lines, l => l.StartsWith("HandleInterstitialClosed"));
        Assert.Equal("HandleInterstitialOpened event received", lines[0].Trim());
        Assert.Contains(lines[(closed + 1)..], l => l.StartsWith("HandleInterstitialLoaded"));
        Assert.True(shown);
        Loaded(ads, "interstitialVideo").AdOpened += (sender, args) => videoShown = true;
        ads.showIV();
        EngineLoop.Run(2f);
        Assert.True(videoShown);
    }

    [Fact]
    public void MotionVectorMaterialsShareTheCachedShaderUntilItIsDestroyed()
    {
        var first = MotionVectorMaterialFactory.NewMaterial();
        var second = MotionVectorMaterialFactory.NewMaterial();
        Assert.NotSame(first, second);
        Assert.Same(first.shader, second.shader);
        Assert.Equal("Hidden/Motion Vectors", first.shader.name);
        // Destroy takes effect only after the next step, and from then on the factory must hand
        // out a different shader.
        Object.Destroy(first.shader);
        EngineLoop.Step(0.1f);
        Assert.NotSame(first.shader, MotionVectorMaterialFactory.NewMaterial().shader);
    }
}
