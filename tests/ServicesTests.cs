/*
 * Each test starts the host, reaches a screen by tapping named buttons through OnScreen, and reads
 * texts and visibility from it. It then checks gold, saved flags, ad counts and the events logged
 * through FB. A pack pays only after UnityPurchasing.SetStorePays(true), and a video rewards only
 * after AdsStandIn.SetRewardedReady(true). Most tests therefore show first what happens before
 * those calls. ToSelectMap and Relaunch are the shared steps.
 */
using static OnScreen;
using System;
using System.Linq;
using Facebook.Unity;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;
using Xunit;

// Coin packs, remove-ads, rewarded videos, free trial, flash sale and leaderboard, played through the host up
// to the store, ad and leaderboard stand-ins; a test's own call makes the store pay or a video complete.
public class ServicesTests
{
    static int Gold => Economy.instance.money;

    /// <summary>
    /// Requires that play from the home scene lands on SelectMap within a second.
    /// </summary>
    static void ToSelectMap()
    {
        Tap("BtnPlay");
        Host.Wait(1f);
        Assert.Equal("SelectMap", SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// Restarts the game so the next checks see a later launch, which the flash sale rules depend
    /// on.
    /// </summary>
    static void Relaunch()
    {
        Host.Relaunch();
        Host.Wait(1f);
    }

    [Fact]
    public void CoinPacksListAndAddGoldOnlyWhenTheStorePays()
    {
        Host.Start();
        Tap("BtnShop");
        Tap("BtnIAP");
        Host.Wait(5.5f);
        Assert.Equal(new[] { "1.99$", "+15,000" }, new[] { Text("TxtPackPrice"), Text("TxtPackGold") });
        // The fifth pack shows five PackStar children.
        Assert.Equal(5, Host.Find("BtnPack#5").GetComponentsInChildren<Transform>().Count(t => t.name == "PackStar"));
        BtnIAP video = Host.Find<BtnIAP>("BtnPack#6");
        // The sixth pack is a video pack: it shows a video image instead of a price.
        Assert.True(video.ImgVideo.enabled && !video.txtPrice.enabled);

        Tap("BtnPack#1");
        // Before the store pays, the first pack adds no gold, logs a declined payment and logs no
        // purchase event.
        Assert.Equal(0, Gold);
        Assert.Contains(Host.Logs, l => l.StartsWith("OnPurchaseFailed") && l.Contains("PaymentDeclined"));
        Assert.DoesNotContain("fb_mobile_purchase", FB.LoggedEvents);

        UnityPurchasing.SetStorePays(true);
        Tap("BtnPack#4");
        // Once paid, pack 4 gives 300000 gold and also removes ads.
        Assert.Equal(300000, Gold);
        Assert.True(StorageLocal.instance.GetRemoveAds());
        Assert.Equal("fb_mobile_purchase", FB.LoggedEvents.Last());

        AdsStandIn.SetRewardedReady(true);
        Tap("BtnPack#6");
        // The video pack adds 500 once a video is ready: 300000 + 500.
        Assert.Equal(300500, Gold);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void RemoveAdsClosesItsPanelAndOncePaidHidesTheAdsButtonOnTheNextStart()
    {
        Host.Start();
        UnityPurchasing.SetStorePays(true);
        Tap("BtnNoAds");
        Assert.True(On("RemoveAdsPn"));
        Tap("BtnBuyNoAds");
        Assert.False(On("RemoveAdsPn"));
        // Paying closes the panel, but the ads button stays until the scene reloads.
        Assert.True(StorageLocal.instance.GetRemoveAds() && On("BtnNoAds"));
        GameManager.Instance.LoadCurrentScene();
        Host.Wait(1f);
        Assert.False(On("BtnNoAds"));
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void WatchVideoButtonsLogThePlacementAndPay500OnlyForACompletedVideo()
    {
        Host.Start();
        Tap("BtnVideoReward");
        // With no video ready, the home reward button pays nothing yet still logs its placement.
        // Once a video is ready, free coins pays 500.
        Assert.Equal(0, Gold);
        Assert.Contains("video.Reward_Home", FB.LoggedEvents);
        AdsStandIn.SetRewardedReady(true);
        Tap("BtnFreeCoins");
        Assert.Equal(500, Gold);

        ToSelectMap();
        Tap("BtnMap#3");
        Tap("BtnUnlock");
        Tap("BtnWatchVideo");
        // The unlock video pays another 500, to 1000, and logs the level placement.
        Assert.Equal(1000, Gold);
        Assert.Contains("Video.Reward_Level", FB.LoggedEvents);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void AnInterstitialIsSkippedOnceWhileBlockedByFullAndNeverOnceAdsAreRemoved()
    {
        Host.Start();
        TimeControlAds.instance.BlockedByFull = true;
        ToSelectMap();
        Assert.Equal(0, AdsStandIn.InterstitialsShown);
        // BlockedByFull skips the first interstitial on the way to map selection and is cleared by
        // it, so the next visit shows one.
        Assert.False(TimeControlAds.instance.BlockedByFull);
        Tap("BtnBack");
        Host.Wait(1f);
        ToSelectMap();
        Assert.Equal(1, AdsStandIn.InterstitialsShown);

        Tap("BtnBack");
        Host.Wait(1f);
        UnityPurchasing.SetStorePays(true);
        Tap("BtnNoAds");
        Tap("BtnBuyNoAds");
        ToSelectMap();
        // After remove ads is paid, the count stays at 1.
        Assert.Equal(1, AdsStandIn.InterstitialsShown);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void AFreeTrialStartsOnlyAfterACompletedVideoAndKeepsNoScoresNorTheIntroMark()
    {
        Host.Start();
        PlayerPrefs.SetInt("_ScoreLV1", 42);
        ToSelectMap();
        Tap("BtnMap#2");
        Tap("BtnFreeTrial");
        Host.Wait(1f);
        // Without a ready video, the free trial stays on SelectMap and its button is hidden.
        Assert.Equal("SelectMap", SceneManager.GetActiveScene().name);
        Assert.False(LogicManager.instance.isFreeTrial);
        Assert.False(On("BtnFreeTrial"));

        AdsStandIn.SetRewardedReady(true);
        Host.Wait(1f);
        Tap("BtnFreeTrial");
        Host.Wait(1f);
        Assert.Equal("LV1", SceneManager.GetActiveScene().name);
        Assert.True(LogicManager.instance.isFreeTrial);
        Assert.Contains("Video.Reward_Freetrial", FB.LoggedEvents);
        Assert.Equal("", Text("TxtBestScore"));
        // The trial does not mark this scene's intro as seen.
        Assert.False(StorageLocal.instance.GetCameraCinematicMap(SceneManager.GetActiveScene().buildIndex));
        Tap("BtnSkip");
        Assert.True(On("FreeTrialPn"));
        int score = CurrentScoreListener.numScore;
        EventDispatcher.instance.PostEvent(EventID.OnPostScore, 300);
        // Scores posted during a trial are ignored.
        Assert.Equal(score, CurrentScoreListener.numScore);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void X2GoldAtTheFinishAddsTheRaceGoldForACompletedVideo()
    {
        Host.Start();
        ToSelectMap();
        Tap("BtnPlay");
        Host.Wait(2.1f);
        Tap("BtnSkip");
        Assert.Null(Host.Hold("BtnGas"));
        Host.Wait(1.2f);
        Assert.Null(Host.Enter(GameManager.Instance.Car.name, "BridgeTrigger"));
        Assert.Null(Host.Hit(GameManager.Instance.Car.name, "Wall", 40f));
        Assert.Null(Host.Exit(GameManager.Instance.Player.name, "OUTCAR"));
        Tap("BtnEndNow");
        // Gold and the race earnings are captured at the finish, and the x2 video must add exactly
        // the earnings once more.
        int gold = Gold, earned = RaceStatsManager.instance.currentRaceStats.totalMoneyEarnfinal;
        Assert.True(earned > 0 && On("BtnX2Gold"));

        AdsStandIn.SetRewardedReady(true);
        Tap("BtnX2Gold");
        Assert.Equal(gold + earned, Gold);
        Assert.False(On("BtnX2Gold"));
        // After the x2 video, BlockedByFull is set and the last logged event is the gameplay
        // placement.
        Assert.True(TimeControlAds.instance.BlockedByFull);
        Assert.Equal("Video.Reward_GamePlay", FB.LoggedEvents.Last());
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void TheFlashSaleShowsOnALaterLaunchOncePerPeriodSellsItsPacksAndClosesAfterAnHour()
    {
        Host.Start();
        Assert.False(On("BtnFlashSale") || On("FlashSalePn"));
        Relaunch();
        Assert.True(On("FlashSalePn"));
        // The sale is not offered on the first launch. The next launch opens its panel with under
        // an hour left.
        Assert.StartsWith("Time on sale:0:59:", Text("TxtSaleTime"));
        Assert.Equal(Resources.LoadAll<IAPScriptObjecAble>("IAP").Count(p => p.isFlashSale),
            Host.Find("SaleList").GetComponentsInChildren<btnIapSales>().Length);
        Assert.Equal("+30,000", Text("TxtPackSaleGold"));
        UnityPurchasing.SetStorePays(true);
        Tap("BtnSalePack#1");
        Assert.Equal(30000, Gold);
        Tap("BtnFlashSaleX");
        Assert.False(On("FlashSalePn"));

        Relaunch();
        // On the launch after that, only the sale button remains. Moving the show time two hours
        // back removes it within 0.1 seconds, and a further launch offers nothing.
        Assert.True(On("BtnFlashSale") && !On("FlashSalePn"));
        FlashSaleStorageLocal.Instance.setTimeWhenShowFs(DateTime.Now.AddHours(-2).ToString());
        Host.Wait(0.1f);
        Assert.False(On("BtnFlashSale"));
        Relaunch();
        Assert.False(On("BtnFlashSale") || On("FlashSalePn"));
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void MoreThanThreeShopVisitsShortenTheFlashSalePeriod()
    {
        Host.Start();
        FlashSaleStorageLocal.Instance.setTimeWhenShowFs(DateTime.Now.AddHours(-7.5).ToString());
        FlashSaleStorageLocal.Instance.setnumPlayerClickIAP(3);
        Tap("BtnShop");
        Tap("BtnIAP");
        Relaunch();
        // The stored show time of 7.5 hours ago and three earlier shop visits, plus the visit
        // here, give a 7 hour period. The sale is not shown on this launch but is on the next.
        Assert.Equal(7, FlashSaleStorageLocal.Instance.HourShowFs);
        Assert.False(On("FlashSalePn"));
        Relaunch();
        Assert.True(On("FlashSalePn"));
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void TheLeaderboardSignsInReportsTheScoresAndOpens()
    {
        Host.Start();
        StorageLocal.instance.BestGold = 1234;
        PlayerPrefs.SetInt("_ScoreLV0", 5);
        PlayerPrefs.SetInt("_ScoreLV2", 9);
        Tap("BtnLeaderboard");
        var board = Assert.IsType<PlayGamesPlatform>(Social.Active);
        Assert.True(Social.localUser.authenticated);
        // The first 19 reported scores are skipped and exactly 19 more are expected: best gold
        // first, then the total over the levels, 14 = 5 + 9 from the two level scores set above.
        var reported = board.ReportedScores.Skip(19).ToList();
        Assert.Equal(19, reported.Count);
        Assert.Equal(("LEADERBOARD_ID_BEST_GOLD", 1234L), reported[0]);
        Assert.Equal(("LEADERBOARD_ID_ALL_LEVELS", 14L), reported[1]);
        Assert.Equal(("LEADERBOARD_ID_LV2", 9L), reported[4]);
        Assert.Equal(1, board.LeaderboardShown);
        Assert.Empty(EngineHost.Exceptions);
    }
}
