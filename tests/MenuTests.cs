/*
 * Tests drive the menu side of the game through a test host that loads scenes, advances time and
 * sets keys and mouse buttons. They then check the active scene, PlayerPrefs values, UI text and
 * object visibility, and the lines the platform stubs wrote to a log. Each test opens a scene,
 * acts on the game's singletons or UI handlers, and asserts on what changed. Ad results are fed in
 * as JSON strings through OnJavaCallback. A numeric callbackObj in each string picks which
 * registered callback receives the result.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// Keeps only the last callback it got, as one string of outcome, position and message. A null
    /// result means it was never called.
    /// </summary>
    class Recorder : IAdCallback
    {
        public string result;

        public void OnAdSuccess(string position, string message) { result = "success " + position + " " + message; }

        public void OnAdFailed(string position, string message) { result = "failed " + position + " " + message; }
    }

    /// <summary>
    /// Builds the JSON that the ad bridge parses, with message fixed to "m" and position to "p", so
    /// a recorded result reads like "failed p m". For example, Json("onAdFailed", 1) gives
    /// {"function":"onAdFailed","message":"m","position":"p","callbackObj":1}.
    /// </summary>
    static string Json(string function, int kind) { return "{\"function\":\"" + function + "\",\"message\":\"m\",\"position\":\"p\",\"callbackObj\":" + kind + "}"; }

    [Fact]
    public void StartUpGoesFromTheLoaderThroughTheSplashToTheMenu()
    {
        // The run lengths bracket each scene change. The loader is still active at 1.4 s and the
        // splash at 1.6 s. The splash is still up at 4.5 s, and the menu is active by 4.7 s.
        Host.Load(Scenes.Loader);
        Host.Run(1.4f);
        Assert.Equal(Scenes.Loader, SceneManager.GetActiveScene().buildIndex);
        Host.Run(0.2f);
        Assert.Equal(Scenes.Splash, SceneManager.GetActiveScene().buildIndex);
        Host.Run(2.9f);
        Assert.Equal(Scenes.Splash, SceneManager.GetActiveScene().buildIndex);
        Host.Run(0.2f);
        Assert.Equal(Scenes.Menu, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void AdBridgeCallsJavaAndHandsEachResultToItsKindsCallback()
    {
        Open(Scenes.Menu);
        WLSDKManager sdk = WLSDKManager.Instance;
        Recorder banner = new Recorder(), interstitial = new Recorder(), reward = new Recorder();
        sdk.ShowBanner("b", banner);
        sdk.ShowInterstitial("i", interstitial);
        sdk.ShowReward("r", reward);
        Assert.True(Logged("PolyProxy.showBannerAd(b)") && Logged("PolyProxy.showInterstitialAd(i)") && Logged("PolyProxy.showRewardAd(r)"));

        // These four messages pin which kind number reaches which recorder. None of them reaches
        // the banner recorder, and kind 0 with onReward changes no recorder.
        sdk.OnJavaCallback(Json("onAdFailed", 1));
        sdk.OnJavaCallback(Json("onAdSuccess", 2));
        sdk.OnJavaCallback(Json("onAdSuccess", 3));
        sdk.OnJavaCallback(Json("onReward", 0));
        Assert.Null(banner.result);
        Assert.Equal("failed p m", interstitial.result);
        Assert.Equal("success p m", reward.result);

        // Holding Escape for a single frame is enough for the menu to call the bridge's exit.
        Host.SetKey(KeyCode.Escape, true);
        Host.Step(0.02f);
        Assert.True(Logged("PolyProxy.exitGame()"));
    }

    [Fact]
    public void RewardedAdPaysOnlyOnSuccessAndTheBannerShowsAtStart()
    {
        Open(Scenes.Menu);
        // Opening the menu shows the banner without any call from the test.
        Assert.True(Logged("showBannerAd(BANNER_AD_PLACEMENT_ID)"));
        PlayerPrefs.SetInt("MoneyCurrent", 50);
        Purchaser.instance.offer1Fun();
        Assert.True(Logged("showRewardAd(REWARD_AD_PLACEMENT_ID)"));

        // A failed rewarded ad leaves the balance at 50. Only the success adds 1000, so 50 + 1000
        // gives 1050, which then appears in TotalCash and in the toast.
        WLSDKManager.Instance.OnJavaCallback(Json("onAdFailed", 2));
        Assert.Equal(50, PlayerPrefs.GetInt("MoneyCurrent"));
        WLSDKManager.Instance.OnJavaCallback(Json("onAdSuccess", 2));
        Assert.Equal(1050, PlayerPrefs.GetInt("MoneyCurrent"));
        Assert.Equal("1050", Find("TotalCash").GetComponent<Text>().text);
        Assert.True(Logged("makeText(com.unity3d.player.UnityPlayer.currentActivity, 恭喜获得1000金币, 0)"));
    }

    [Fact]
    public void ExitPanelNoHidesItWithAClickAndYesQuits()
    {
        Open(Scenes.Menu);
        // The exit panel's handlers live on the Canvas object's buttonEvent. The no handler hides
        // the panel and plays the click sound, and only the yes handler quits.
        var exit = Find("Canvas").GetComponent<buttonEvent>();
        exit.noFun2();
        Assert.False(exit.exitpanel.activeSelf);
        Assert.True(SoundManager.instance.ButtonAudioSource.isPlaying);
        Assert.False(Logged("exitGame"));
        exit.yesFun2();
        Assert.True(Logged("PolyProxy.exitGame()"));
    }

    [Fact]
    public void RewardLadderGrantsOneTierForEachWait()
    {
        PlayerPrefs.SetInt("oneTimeTime", 1);
        // The last grant time is stored as the string form of DateTime.ToBinary. Here it is set
        // six days back, with oneTimeTime set to 1 before the menu opens.
        PlayerPrefs.SetString("sysString", DateTime.Now.AddDays(-6).ToBinary().ToString());
        Open(Scenes.Menu);
        // Six days reach tiers 0, 1 and 2, but the grant of tier 0 restarts the wait.
        Assert.Equal(600, PlayerPrefs.GetInt("MoneyCurrent"));
        // One grant is counted, and icon 0 is hidden because its tier was claimed.
        Assert.Equal(1, PlayerPrefs.GetInt("totalRewardGet"));
        Assert.Equal("600", Find("TotalCash").GetComponent<Text>().text);
        Assert.False(Find("RewardIcon0").activeSelf);
    }

    [Fact]
    public void DailySlotPaysMovesOnAndThenWaitsADay()
    {
        Open(Scenes.Menu);
        TimeRewardTest daily = TimeRewardTest.instance;
        // Claiming slot 0 from a zero balance pays 300. It also moves RewardCion from 0 to 1 and
        // swaps the visible icon to slot 1.
        daily.DailyReWard(0);
        Assert.Equal(300, PlayerPrefs.GetInt("MoneyCurrent"));
        Assert.False(Find("RewardIcon0").activeSelf);
        Assert.True(Find("RewardIcon1").activeSelf);
        Assert.True(Find("RewardAgain0").GetComponent<Button>().interactable);
        Assert.Equal(1, PlayerPrefs.GetInt("RewardCion"));

        // A second claim on the same day is refused with a message, and the balance stays at 300.
        daily.DailyReWard(1);
        Assert.Equal(300, PlayerPrefs.GetInt("MoneyCurrent"));
        Assert.True(Logged("今日奖励已领取"));

        // GameDateTime holds milliseconds. Moving it 25 hours back makes the next slot claimable,
        // and slot 1 pays 240, so 300 + 240 gives 540.
        PlayerPrefs.SetString("GameDateTime", (GameTools.timeInMillis() - 25L * 3600 * 1000) + "");
        daily.DailyReWard(1);
        Assert.Equal(540, PlayerPrefs.GetInt("MoneyCurrent"));
        Assert.True(Find("RewardIcon2").activeSelf);
        Assert.True(Logged("恭喜获得240金币"));

        // Claiming again after slot 1 has been paid is refused.
        daily.RewardAgain();
        Assert.True(Logged("该奖励已经领取过了"));
    }

    [Fact]
    public void DailyRewardFunctionPays600AndReturnsToSlotZeroAfterTheLast()
    {
        // RewardCion 7 is the last slot. After the claim it wraps to 0, and icon 0 shows again
        // while icon 7 is hidden.
        PlayerPrefs.SetInt("RewardCion", 7);
        Open(Scenes.Menu);
        // A GameDateTime of "0" puts the last claim at the epoch, so the wait has passed.
        PlayerPrefs.SetString("GameDateTime", "0");
        TimeRewardTest.instance.DailyRewardFunction(7);
        Assert.Equal(700, PlayerPrefs.GetInt("MoneyCurrent"));
        Assert.Equal(0, PlayerPrefs.GetInt("RewardCion"));
        Assert.True(Find("RewardIcon0").activeSelf);
        Assert.False(Find("RewardIcon7").activeSelf);
    }

    [Fact]
    public void LevelLocksHideTheCompletedLevelsAndUnlockTheirAchievements()
    {
        // With two levels complete, locks 0 and 1 are hidden and achievements are reported for
        // levels 1 and 2.
        PlayerPrefs.SetInt("LevelComplete", 2);
        Open(Scenes.Menu);
        Assert.False(Find("LevelLock0").activeSelf);
        Assert.False(Find("LevelLock1").activeSelf);
        Assert.True(Find("LevelLock2").activeSelf);
        Assert.True(Logged("Social.ReportProgress ACHIEVEMENT_ID_LEVEL_1 100"));
        Assert.True(Logged("Social.ReportProgress ACHIEVEMENT_ID_LEVEL_2 100"));
    }

    [Fact]
    public void PurchaseAnsweredUnpaidGrantsNothing()
    {
        Open(Scenes.Menu);
        PlayerPrefs.SetInt("MoneyCurrent", 10);
        // Both purchases are answered unpaid, so the balance stays at 10.
        Purchaser.instance.BuyConsumable();
        Purchaser.instance.offer3Fun();
        Assert.True(Logged("Billing consumable: unpaid") && Logged("Billing offer3_unlock: unpaid"));
        Assert.Equal(10, PlayerPrefs.GetInt("MoneyCurrent"));
    }

    [Fact]
    public void PlayServicesSignInSubmitTheKillsAndCountPoints()
    {
        // The stored kill count is sent to the leaderboard as soon as sign-in succeeds on opening.
        PlayerPrefs.SetInt("TotalKilledbullNumber", 7);
        Open(Scenes.Menu);
        Assert.True(Logged("Sign-in Successfull"));
        Assert.True(Logged("Social.ReportScore YOUR_LEADERBOARD_MAXIMUM_KILL_ID 7"));

        UIScript ui = UIScript.Instance;
        // Restart zeroes the points, so two GetPoint calls show 2 and a second Restart shows 0.
        ui.Restart();
        ui.GetPoint();
        ui.GetPoint();
        Assert.Equal("2", Find("Points").GetComponent<Text>().text);
        ui.Restart();
        Assert.Equal("0", Find("Points").GetComponent<Text>().text);

        ui.Increment();
        ui.Unlock();
        ui.ShowLeaderboards();
        ui.ShowAchievements();
        ui.TempIntersitialAds();
        Assert.True(Logged("PlayGames.IncrementAchievement YOUR_ACHIEVEMENT_10_BULL_KILLED_ID 5"));
        Assert.True(Logged("Social.ReportProgress YOUR_ACHIEVEMENT_10_BULL_KILLED_ID 100"));
        Assert.True(Logged("Social.ShowLeaderboardUI") && Logged("Social.ShowAchievementsUI") && Logged("AdsManager.ShowInterstitial"));
    }

    [Fact]
    public void MenuCameraSpinsTurnsOnALeftDragAndZoomsOnAMiddleDrag()
    {
        Open(Scenes.Menu);
        Transform camera = Find("Main Camera").transform;
        Host.Run(1f);
        // One second of idle spin turns the camera so its forward x lands near 0.04.
        Assert.InRange(camera.forward.x, 0.03f, 0.05f);

        Host.SetMouse(0, true, new Vector3(0, 0, 0));
        Host.Step(0.001f);
        // A 960-pixel left drag, applied in one step, turns the forward x by about 0.035.
        Host.SetMouse(0, true, new Vector3(960, 0, 0));
        float before = camera.forward.x;
        Host.Step(0.001f);
        Assert.InRange(camera.forward.x - before, 0.03f, 0.04f);
        Host.SetMouse(0, false, new Vector3(960, 0, 0));

        Vector3 start = camera.position;
        Host.SetMouse(2, true, new Vector3(0, 0, 0));
        Host.Step(0.001f);
        // A 540-pixel vertical middle drag moves the camera about 2 units.
        Host.SetMouse(2, true, new Vector3(0, 540, 0));
        Host.Step(0.001f);
        Assert.InRange(Vector3.Distance(start, camera.position), 1.9f, 2.1f);
    }

    [Fact]
    public void AnalyticsSessionRunsWhileTheMenuStands()
    {
        Open(Scenes.Menu);
        // The analytics session starts when the menu opens and ends only when another scene is
        // loaded.
        Assert.True(Logged("TalkingData session start YOUR_TALKINGDATA_APP_ID UC"));
        Assert.True(Logged("TalkingData account " + TalkingDataGA.GetDeviceId()));
        Assert.True(Logged("Bugly init YOUR_BUGLY_APP_ID"));
        Assert.False(Logged("TalkingData session end"));
        Host.Load(Scenes.Bull);
        Assert.True(Logged("TalkingData session end"));
    }
}
