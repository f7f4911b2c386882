using System.Linq;
using admob;
using Heyzap;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class RuleTests : GameTest
{
    [Fact]
    public void EachBandOfLevelsHasItsCheckpointTotalAndSky()
    {
        for (int n = 1; n <= 20; n++)
        {
            checkpoints level = OpenLevel(n);
            // Level 7, for example, has (7 - 1) / 3 + 3 = 5 checkpoints and sky (7 - 1) / 5 + 1 =
            // 2; level 20 has 9 and sky4.
            Assert.Equal(((n - 1) / 3 + 3).ToString(), level.totalScore.text);
            Assert.Equal("sky" + ((n - 1) / 5 + 1), RenderSettings.skybox.name);
            Assert.True(game.Selection.Levels[n - 1].activeSelf);
        }
    }

    [Fact]
    public void ALevelNumberOutsideOneToTwentyOpensNoLevel()
    {
        Launch();
        Play("click Startbtn", "click select", "click level1");
        // Changed after level 1 was picked, so the level scene reads 21, shows none of the twenty
        // levels, sets no sky and keeps plane 0.
        PlayerPrefs.SetInt("level_number", 21);
        Play("wait 6");
        Assert.DoesNotContain(game.Selection.Levels, l => l.activeSelf);
        Assert.Null(RenderSettings.skybox);
        Assert.True(game.Selection.Aeroplans[0].activeSelf);
    }

    [Fact]
    public void AReplayPaysButOnlyTheNewestLevelUnlocks()
    {
        checkpoints level = OpenLevel(3, unlocked: 5);
        Complete(level);
        // Replaying level 3 with five beaten leaves unlockLevel at 5 but still pays 1500.
        Assert.Equal(5, Saved("unlockLevel"));
        Assert.Equal(1500, Saved("coins"));
    }

    [Fact]
    public void APurchaseWithTooFewCoinsTakesNothing()
    {
        Launch(("coins", 24999));
        Play("click Startbtn", "click next", "click next", "click next", "click buy3");
        Assert.Equal(24999, Saved("coins"));
        Assert.Equal(0, Saved("plane3"));
        Assert.True(Shown(game.Menu.insuficentcointext));
        Assert.False(Shown(game.Menu.selectlevelP));
        Play("click previous", "click buy2");
        // Plane 3 needs more than 24999 coins; plane 2 costs 24999 - 6999 = 18000 and is selected
        // at once.
        Assert.Equal(6999, Saved("coins"));
        Assert.Equal(2, Saved("planSelected"));
    }

    [Fact]
    public void RestartStartsTheCountAgain()
    {
        OpenLevel(1);
        Play("fly", "fly", "key Escape", "click Restart", "fly", "fly", "wait 2");
        Assert.False(Shown(Player.levelCom));
        // The two checkpoints before the restart are dropped: two more plus a wait leave no panel,
        // and a third shows it.
        Assert.Equal("2", Player.obtainScore.text);
        Play("fly", "wait 2");
        Assert.True(Shown(Player.levelCom));
    }

    [Fact]
    public void CompleteAdTriesUnityAdsThenAdMobThenStartApp()
    {
        checkpoints level = OpenLevel(1);
        Advertisement.ready = true;
        Admob.Instance().loadInterstitial();
        Complete(level);
        Play("wait 3");
        Assert.Contains("[ad] Unity Ads", Printed());
        // After Unity Ads, the restarted level's completion prints the AdMob interstitial, and
        // StartApp is not reached.
        Play("click Restart", "wait 1");
        Complete(Player);
        Play("wait 3");
        string printed = Printed();
        Assert.Contains("[ad] AdMob interstitial", printed);
        Assert.DoesNotContain("[ad] StartApp", printed);
    }

    [Fact]
    public void CountdownFailAdTriesHeyzapThenUnityAdsThenAdMob()
    {
        OpenLevel(1);
        Advertisement.ready = true;
        Admob.Instance().loadInterstitial();
        Play("wait 105");
        string printed = Printed();
        Assert.Contains("[ad] Unity Ads", printed);
        Assert.DoesNotContain("[ad] AdMob interstitial", printed);
        Play("click Restart", "wait 105");
        Assert.Contains("[ad] AdMob interstitial", Printed());
    }

    [Fact]
    public void CrashAdTriesHeyzapThenUnityAdsThenAdMobOncePerLoad()
    {
        OpenLevel(1);
        HZInterstitialAd.fetch();
        Advertisement.ready = true;
        Play("crash", "wait 2");
        Assert.Contains("[ad] Heyzap", Printed());
        HZInterstitialAd.fetch();
        Play("crash", "wait 2");
        // A second crash in the same load prints no Heyzap ad even though one was fetched again.
        Assert.DoesNotContain("[ad] Heyzap", Printed());
        Play("click Restart", "wait 1");
        HZInterstitialAd.loaded = false;
        Admob.Instance().loadInterstitial();
        Play("crash", "wait 2");
        string printed = Printed();
        Assert.Contains("[ad] Unity Ads", printed);
        Assert.DoesNotContain("[ad] AdMob interstitial", printed);
        Play("click Restart", "wait 1", "crash", "wait 2");
        Assert.Contains("[ad] AdMob interstitial", Printed());
    }

    [Fact]
    public void PauseAdTriesUnityAdsThenHeyzap()
    {
        OpenLevel(1);
        Advertisement.ready = true;
        HZInterstitialAd.fetch();
        Play("click gamepause");
        string printed = Printed();
        Assert.Contains("[ad] Unity Ads", printed);
        Assert.DoesNotContain("[ad] Heyzap", printed);
        // The second pause, after resuming, shows the Heyzap ad.
        Play("click Resumegame", "click gamepause");
        Assert.Contains("[ad] Heyzap", Printed());
    }

    [Fact]
    public void Level19CompletionShowsTheCompleteAd()
    {
        Complete(OpenLevel(19));
        Play("wait 3");
        Assert.Contains("[ad] StartApp", Printed());
    }

    [Fact]
    public void AfterLevel20TheMenuStillWorks()
    {
        checkpoints level = OpenLevel(20, coins: 0);
        Complete(level);
        Play("wait 2", "click NextGame", "wait 0.1");
        Assert.Equal(20, Saved("unlockLevel"));
        Assert.True(game.Menu.LevelNum.All(b => b.interactable));
        Assert.Equal("$  1500", game.Menu.coint.text);
        // After the last level, unlockLevel goes from 19 to 20, every level button works, the 1500
        // are paid and no exception is printed.
        Assert.DoesNotContain("[exception]", Printed());
    }
}
