/*
 * Plays the game through Example.Step and checks the status lines it returns and the console text
 * it prints. Console output goes to a per-test StringWriter, and Count counts occurrences of a
 * text in it, so ad and sound calls are checked by their printed lines. As the engine, preferences
 * and ad singletons are static, the constructor clears them and loads the menu before every test.
 */
using System;
using System.IO;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class Tests
{
    StringWriter output = new();
    /// <summary>
    /// The lines expected together when a level shows its ads: the Unity video, the top banner,
    /// then the large banner.
    /// </summary>
    const string ads = "video shown\nAdMob banner top-banner at TopLeft shown\nAdMob banner large-banner at Center shown";

    // The engine is static: each test starts anew.
    public Tests()
    {
        PlayerPrefs.DeleteAll();
        Engine.kept.Clear();
        AdsManager.Instance = null;
        // Clears static ad state so that handlers and loads from an earlier test do not carry
        // over.
        RewardedVideo_Admob.rewardBasedEventHandlersSet = false;
        RewardBasedVideoAd.Instance = new();
        Example.rewardedVideoID = "rewarded-video";
        Console.SetOut(output);
        Engine.build = Example.Build;
        Engine.Load(0);
    }

    static string Play(params string[] taps)
    {
        // Only the status after the last tap is returned.
        return Array.ConvertAll(taps, Example.Step)[^1];
    }

    int Count(string text)
    {
        // Splitting on the text gives one piece more than its occurrences.
        return output.ToString().Split(text).Length - 1;
    }

    [Fact]
    public void LevelStartPlacesPlayerAndEnemies()
    {
        PlayerPrefs.SetInt("lvl", 2);
        PlayerPrefs.SetString("audio1", "off");
        Assert.Matches("z = 30 }, enemies 3 on.* no panel on, time 1, audio paused True", Play("desert", "level 3"));
        // Level 3 with desert progress 2 is open and gets enemies[2] = 5.
        Assert.Equal(5, gameController.total_);
        Assert.Equal(1, Count("sound start at volume 0.5\nAdMob banner top-banner at TopLeft hidden"));
    }

    [Fact]
    public void HudShowsHealthAndScore()
    {
        Play("desert", "level 1");
        FPSPlayer.instance.hitPoints = 40;
        WeaponBehavior.count = 7;
        // Expects health as hit points over 100: 40 gives 0.4.
        Assert.Contains("health 0.4, score 7,", Play(""));
    }

    [Fact]
    public void WinSavesAndShowsAdsOnceAQuarterSecondLater()
    {
        Play("desert", "level 1");
        for (int i = 0; i < 2; i++)
        {
            gameController.instance.iswin = true;
            Engine.Frame(0.1f);
        }
        // Two 0.1 s frames stay under a quarter second, so no ads show yet.
        Assert.Equal(0, Count(ads));
        Assert.Contains("win on, time 0, audio paused True", Play(""));
        Play("resume");
        Assert.Equal(1, Count(ads));
        Assert.Equal(1, PlayerPrefs.GetInt("lvl"));
    }

    [Fact]
    public void ProgressIsOnlyRaisedAndDesertWinsOverSnow()
    {
        PlayerPrefs.SetInt("lvl", 4);
        Play("desert", "level 2");
        PlayerPrefs.SetInt("snowlevels", 1);
        // Expects the desert key to win while desertlevels is 1, and a win on level 2 to leave
        // progress 4 as it is.
        Assert.Contains("desert level 4, snow level 0", Play("iswin", "home"));
        Assert.Contains("snow level 1", Play("snow", "level 1", "iswin", "home"));
    }

    [Fact]
    public void FailShowsPanelAndAdsAndSavesNothing()
    {
        Assert.Contains("fail on, time 0", Play("desert", "level 1", "isLevelFail"));
        Assert.Equal(1, Count(ads));
        Assert.Contains("desert level 0", Play("home"));
    }

    [Fact]
    public void PauseShowsAdsAndResumeHidesThem()
    {
        Assert.Contains("pause on, time 0", Play("desert", "level 1", "pause"));
        Assert.Equal(1, Count(ads));
        Assert.Contains("no panel on, time 1", Play("resume"));
        // Resume hides the top banner, then destroys the large one.
        Assert.Equal(1, Count("TopLeft hidden\nAdMob banner large-banner at Center destroyed"));
    }

    [Fact]
    public void RestartNextLevelAndHomeLoadScenes()
    {
        Assert.Contains("no panel on, time 1", Play("desert", "level 1", "isLevelFail", "restart"));
        Assert.StartsWith("menu 1: levels and network on", Play("nextlevel"));
        Assert.StartsWith("menu 0: network on", Play("level 1", "home"));
    }

    [Fact]
    public void HeadshotSoundPlaysAtFullVolume()
    {
        Play("desert", "level 1", "headsound");
        Assert.Equal(1, Count("sound headshot at volume 1"));
    }

    [Fact]
    public void MenuPlaysOpenLevelsAndFlipsSound()
    {
        // Snow level 2 stays locked with no snow progress, so the menu stays.
        Assert.StartsWith("menu 0", Play("snow", "level 2"));
        Assert.Equal(0, PlayerPrefs.GetInt("desertlevels"));
        Assert.EndsWith("audio paused True", Play("sound", "level 1"));
        Assert.EndsWith("audio paused False", Play("home", "sound", "snow", "level 1"));
    }

    [Fact]
    public void AdMobRewardOpensLevelAndHidesNetworkPanel()
    {
        Assert.Contains("desert level 1", Play("desert", "Reward_Video_Show"));
        Assert.Equal(1, Count("AdMob rewarded video shown\nAdMob rewarded video loaded"));
        Assert.Contains("network on", Play("", "", "", ""));
        Assert.Contains("levels on", Play(""));
        Engine.Load(1);
        Assert.StartsWith("menu 0", Play("ResetScene"));
    }

    [Fact]
    public void WithoutAdMobUnityAdsRewardsAndOnlyAdMobShowsNothing()
    {
        Example.rewardedVideoID = "";
        Engine.Load(0);
        Assert.Contains("snow level 1", Play("snow", "Reward_Video_Show"));
        Assert.Equal(1, Count("Unity Ads rewardedVideo shown\nAdMob rewarded video failed to load"));
        // After the fallback reward, the AdMob-only call shows nothing, so snow progress stays 1.
        Assert.Contains("snow level 1", Play("Reward_Video_Show_Only_Admob", "Reward_Video_Load"));
        Assert.Equal(4, Count("failed to load"));
    }
}
