/*
 * Checks the menu scene: each case launches the game with chosen saved values, clicks through the
 * start, plane, level, sound and exit panels, and reads which panels and planes are shown, what is
 * saved, where the banner sits, the volume and the lines printed for ads and opened pages.
 * Launching again within one case starts a fresh game on the same saved file.
 */
using System.Linq;
using admob;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    bool[] PlanesShown()
    {
        return game.Menu.Planes.Select(p => p.activeSelf).ToArray();
    }

    [Fact]
    public void M1_MenuOpensOnPlaneZeroAndStartsAgainFiveSecondsLater()
    {
        Launch(("planSelected", 3), ("Sound", 0));
        Assert.Equal(new[] { true, false, false, false }, PlanesShown());
        // Launching resets the chosen plane to 0 and the sound setting to 1, whatever was saved.
        Assert.Equal(0, Saved("planSelected"));
        Assert.Equal(1, Saved("Sound"));
        Time.timeScale = 0.5f;
        // Ten seconds covers the five after which the menu starts again, bringing the time scale
        // from 0.5 back to 1.
        Play("wait 10");
        Assert.Equal(1, Time.timeScale);
        // A plane chosen within those 5 s stays shown and saved.
        Launch(("plane1", 1));
        Play("click Startbtn", "click next", "click select", "wait 6");
        Assert.Equal(new[] { false, true, false, false }, PlanesShown());
        Assert.Equal(1, Saved("planSelected"));
    }

    [Fact]
    public void M1_SelectionPanelOpensTheMenuOnTheLevels()
    {
        Launch(("SelectionPanel", 1));
        Assert.True(Shown(game.Menu.selectlevelP));
        Assert.False(Shown(game.Menu.startP));
        Assert.Equal("MediumRectangle at BOTTOM_RIGHT", Banner());
        Assert.Equal(0, Saved("SelectionPanel"));
    }

    [Fact]
    public void M2_LevelButtonsCoinsAndTheShownPlanesButton()
    {
        Launch(("unlockLevel", 2), ("coins", 500), ("plane2", 1));
        // With unlockLevel 2 the first three level buttons work and the fourth does not; the menu
        // writes coins with two spaces after the dollar sign, unlike the level's one.
        Assert.Equal(new[] { true, true, true, false }, game.Menu.LevelNum.Take(4).Select(b => b.interactable));
        Assert.Equal("$  500", game.Menu.coint.text);
        Play("click Startbtn");
        // Plane 0 and the owned plane 2 show the first button, the unowned plane 1 the second.
        Assert.Equal(new[] { true, false, false, false }, game.Menu.btns.Select(b => b.activeSelf));
        Play("click next");
        Assert.Equal(new[] { false, true, false, false }, game.Menu.btns.Select(b => b.activeSelf));
        Play("click next");
        Assert.Equal(new[] { true, false, false, false }, game.Menu.btns.Select(b => b.activeSelf));
        PlayerPrefs.SetInt("unlockLevel", 5);
        Play("wait 0.1");
        // Level 4 stays locked: raising the save while the menu is open does not change the
        // buttons.
        Assert.False(game.Menu.LevelNum[3].interactable);
    }

    [Fact]
    public void M3_StartOpensThePlanePanelAndBackReturns()
    {
        Launch();
        Play("click Startbtn");
        Assert.True(Shown(game.Menu.PlanGuiP) && Shown(game.Menu.pmp));
        Assert.False(Shown(game.Menu.startP));
        Assert.Equal("Banner at TOP_RIGHT", Banner());
        Play("click gobackstart");
        Assert.True(Shown(game.Menu.startP));
        Assert.False(Shown(game.Menu.PlanGuiP) || Shown(game.Menu.pmp));
    }

    [Fact]
    public void M4_CarouselStopsAtBothEnds()
    {
        Launch();
        // Four presses of next from plane 0 stop at plane 3, the last, and four of previous stop
        // at plane 0.
        Play("click Startbtn", "click next", "click next", "click next", "click next");
        Assert.Equal(new[] { false, false, false, true }, PlanesShown());
        Play("click previous", "click previous", "click previous", "click previous");
        Assert.Equal(new[] { true, false, false, false }, PlanesShown());
    }

    [Fact]
    public void M5_SelectOrBuyAPlane()
    {
        Launch(("coins", 10000), ("planSelected", 2));
        Play("click Startbtn", "click select");
        // Selecting plane 0 overwrites the saved plane 2.
        Assert.Equal(0, Saved("planSelected"));
        Assert.True(Shown(game.Menu.selectlevelP));
        Play("click gobacktoPSM", "click next", "click buy1");
        // Plane 1 takes all 10000 coins, is saved as owned and selected, and the level panel
        // follows.
        Assert.Equal(0, Saved("coins"));
        Assert.Equal(1, Saved("plane1"));
        Assert.Equal(1, Saved("planSelected"));
        Assert.True(Shown(game.Menu.selectlevelP));
        Play("click gobacktoPSM", "click gotolevels");
        Assert.True(Shown(game.Menu.Coin));
        Play("click backp");
        Assert.False(Shown(game.Menu.Coin));
    }

    [Fact]
    public void M6_LevelPanelBackReturnsToThePlanes()
    {
        Launch();
        Play("click Startbtn", "click select", "click gobacktoPSM");
        Assert.True(Shown(game.Menu.PlanGuiP) && Shown(game.Menu.pmp));
        Assert.False(Shown(game.Menu.selectlevelP));
    }

    [Fact]
    public void M7_ALevelButtonLoadsMainAfterTheAdsAndALockedOneDoesNothing()
    {
        Launch();
        Admob.Instance().loadInterstitial();
        Play("click Startbtn", "click select");
        Printed();
        Play("click level2");
        // Level 2 is locked with nothing beaten, so its click saves no level and prints no ad.
        Assert.Equal(0, Saved("level_number"));
        Assert.DoesNotContain("[ad]", Printed());
        Play("click level1");
        Assert.Equal(1, Saved("level_number"));
        Assert.True(Shown(game.Menu.lodbar));
        Assert.Equal("MediumRectangle at MIDDLE_CENTER", Banner());
        Assert.Contains("[ad] AdMob interstitial", Printed());
        // The main scene loads between 5.1 and 5.3 s after the level click.
        Play("wait 5.1");
        Assert.Equal("mainmenu", EngineHost.SceneName);
        Play("wait 0.2");
        Assert.Equal("Main", EngineHost.SceneName);
    }

    [Fact]
    public void M8_SoundButtonMutesAndUnmutes()
    {
        Launch();
        Play("click soundbtn", "click sound_on");
        // The sound panel's button mutes on the first press and unmutes on the second, swapping
        // which of the two icons is shown.
        Assert.Equal(0, AudioListener.volume);
        Assert.True(Shown(game.Menu.soundOn) && !Shown(game.Menu.soundOff));
        Play("click sound_on");
        Assert.Equal(1, AudioListener.volume);
        Assert.True(Shown(game.Menu.soundOff) && !Shown(game.Menu.soundOn));
        Play("click soundback");
        Assert.False(Shown(game.Menu.SoundP));
    }

    [Fact]
    public void M9_BackKeyAsksAndExitQuits()
    {
        Launch();
        Play("key Escape");
        Assert.True(Shown(game.Menu.Exitp));
        Play("click Cancel");
        Assert.False(Shown(game.Menu.Exitp));
        Play("key Escape", "click Exit");
        Assert.True(EngineHost.HasQuit);
    }

    [Fact]
    public void M10_RateUsAndMoreOpenTheStore()
    {
        Launch();
        Play("click rateUs", "click More");
        string printed = Printed();
        Assert.Contains("[engine] open https://play.google.com/store/apps/details?id=", printed);
        Assert.Contains("[engine] open https://play.google.com/store/apps/developer?id=", printed);
    }

    [Fact]
    public void M11_AClickMutesTheMusicAndPlaysAClickClip()
    {
        Launch();
        Play("click Startbtn");
        // A click silences the music source and plays one of the menu's click clips on a one-shot
        // object.
        Assert.Equal(0, GameObject.Find("sounddd").GetComponent<AudioSource>().volume);
        AudioSource click = GameObject.Find("One shot audio").GetComponent<AudioSource>();
        Assert.True(click.isPlaying);
        Assert.Contains(click.clip, game.Menu.btnSoundClick);
    }

    [Fact]
    public void M12_MenuPlanesSpinTwentyFiveDegreesASecond()
    {
        Launch();
        Transform plane = game.Menu.Planes[0].transform;
        Vector3 before = plane.rotation * Vector3.forward;
        Play("click Startbtn", "wait 1");
        Vector3 after = plane.rotation * Vector3.forward;
        // The yaw is read from the forward axis with Atan2(x, z); one second of waiting must turn
        // it by 25 * 1.02 = 25.5 degrees, to one decimal place.
        double turned = (System.Math.Atan2(after.x, after.z) - System.Math.Atan2(before.x, before.z)) * 180 / System.Math.PI;
        Assert.Equal(25 * 1.02, turned, 1);
    }
}
