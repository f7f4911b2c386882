using System.Linq;
using Heyzap;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class LevelTests : GameTest
{
    [Fact]
    public void L1_TheSavedPlaneAndLevelAreSetUp()
    {
        Launch(("unlockLevel", 11), ("plane2", 1));
        Play("wait 5", "click Startbtn", "click next", "click next", "click select", "click level12");
        // Set once the menu is already open, so the zero read at the end was written while the
        // level loaded or started.
        PlayerPrefs.SetInt("SelectionPanel", 1);
        Play("wait 6");
        // With plane2 owned, two presses of next land on plane index 2, and level12 is index 11 of
        // the twenty.
        Assert.Equal(new[] { false, false, true, false }, game.Selection.Aeroplans.Select(p => p.activeSelf));
        Assert.Equal(new[] { 11 }, Enumerable.Range(0, 20).Where(n => game.Selection.Levels[n].activeSelf));
        Assert.Same(game.Selection.sky3, RenderSettings.skybox);
        Assert.Equal(new Vector3(135, 30, 2278), game.Selection.Aeroplans[2].transform.position);
        Assert.Equal(Quaternion.Euler(0f, 180f, 0f), game.Selection.Aeroplans[2].transform.rotation);
        Assert.Equal(0, Saved("SelectionPanel"));
    }

    [Fact]
    public void L2_LevelStartShowsBannerCoinsTotalAndStartsTheCountdown()
    {
        checkpoints level = OpenLevel(4, coins: 700);
        Assert.Equal("Banner at TOP_RIGHT", Banner());
        Assert.Equal("$ 700", level.coinstext.text);
        // Level 4 is in the second band of three, so it has (4 - 1) / 3 + 3 = 4 checkpoints; the
        // countdown starts at 103.
        Assert.Equal("4", level.totalScore.text);
        Assert.Equal("103", level.timerText.text);
    }

    [Fact]
    public void L3_CountdownFailsTheLevelBelowZeroWithOneAd()
    {
        checkpoints level = OpenLevel(1);
        Play("wait 1");
        Assert.Equal("102", level.timerText.text);
        HZInterstitialAd.fetch();
        Advertisement.ready = true;
        // After 1 + 102 = 103 s the timer is at zero and the level still runs; only the next half
        // second, taking it below zero, fails it.
        Play("wait 102");
        Assert.False(Shown(level.levelFail));
        Play("wait 0.5");
        Assert.True(Shown(level.levelFail));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, AudioListener.volume);
        // Heyzap is ready again, yet exactly one Heyzap line and no Unity Ads line may appear, so
        // a fail shows one ad.
        HZInterstitialAd.fetch();
        Play("wait 5");
        string printed = Printed();
        Assert.Single(printed.Split('\n'), l => l.StartsWith("[ad] Heyzap"));
        Assert.DoesNotContain("[ad] Unity Ads", printed);
    }

    [Fact]
    public void L4_PassingACheckpointCountsItOnce()
    {
        checkpoints level = OpenLevel(1);
        // Turned on first so that its switching off half a second after the checkpoint can be
        // seen.
        level.ParticalS1.SetActive(true);
        Play("fly");
        Transform gate = game.Selection.Levels[0].transform.GetChild(0);
        Assert.True(Shown(level.chkpointtext));
        Assert.True(level.PointsSound.isPlaying);
        Assert.Equal("1", level.obtainScore.text);
        // Both the gate and its collider must be off, so the same gate cannot be counted a second
        // time.
        Assert.False(gate.gameObject.activeSelf || gate.GetComponent<CapsuleCollider>().enabled);
        Play("wait 0.5");
        Assert.False(Shown(level.ParticalS1));
        Play("wait 0.5");
        Assert.False(Shown(level.chkpointtext));
    }

    [Fact]
    public void L5_CompletingTheLevelPaysUnlocksAndShowsThePanelThenTheAd()
    {
        checkpoints level = OpenLevel(1, coins: 100);
        // One second of the countdown is left, and it must not fail the completed level.
        Play("wait 102");
        Complete(level);
        Rigidbody body = level.GetComponent<Rigidbody>();
        Assert.True(body.freezeRotation && body.isKinematic);
        Assert.True(Shown(level.transform.GetChild(0).gameObject));
        // 100 saved coins plus 1500 for the level give 1600, and unlockLevel rises from 0 to 1.
        Assert.Equal(1600, Saved("coins"));
        Assert.Equal(1, Saved("unlockLevel"));
        // The complete panel appears between 1.7 and 1.9 s after the last checkpoint, with no
        // StartApp line yet; 5.3 s later that ad has been printed once.
        Play("wait 1.7");
        Assert.False(Shown(level.levelCom));
        Play("wait 0.2");
        Assert.True(Shown(level.levelCom));
        Assert.DoesNotContain("[ad] StartApp", Printed());
        Play("wait 0.3", "wait 5");
        Assert.Single(Printed().Split('\n'), l => l.StartsWith("[ad] StartApp"));
        Assert.Equal(1600, Saved("coins"));
        Assert.False(Shown(level.levelFail));
    }

    [Fact]
    public void L6_CrashShowsExplosionsThenTheFailPanel()
    {
        checkpoints level = OpenLevel(1);
        Play("crash");
        Assert.False(Shown(level.scripthide));
        Assert.True(new[] { level.ParticalS1, level.ParticalS2, level.ParticalS3, level.ParticalS4 }.All(Shown));
        // The fail panel opens between 0.9 and 1.1 s after the crash.
        Play("wait 0.9");
        Assert.False(Shown(game.Rest.dd));
        Play("wait 0.2");
        Assert.True(Shown(game.Rest.dd));
        Assert.Equal(0, AudioListener.volume);
    }

    [Fact]
    public void L7_PauseByKeyOrButtonAndResume()
    {
        checkpoints level = OpenLevel(1);
        Play("key Escape");
        Assert.True(Shown(level.levelP));
        Assert.Equal(0.0001f, Time.timeScale);
        Assert.Equal(0, AudioListener.volume);
        Play("click Resumegame");
        Assert.False(Shown(level.levelP));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal("Banner at TOP_RIGHT", Banner());
        Play("click gamepause");
        Assert.True(Shown(level.levelP));
        Assert.Equal(0.0001f, Time.timeScale);
    }

    [Fact]
    public void L8_RestartMainMenuAndNextGame()
    {
        OpenLevel(1);
        Play("key Escape", "click Restart");
        Assert.Equal("Main", EngineHost.SceneName);
        Assert.False(Shown(Player.levelP));
        Complete(Player);
        Play("wait 2", "click NextGame");
        Assert.Equal("mainmenu", EngineHost.SceneName);
        Assert.True(Shown(game.Menu.selectlevelP));
        Play("wait 0.1", "click level2", "wait 6", "key Escape", "click MainMenu");
        Assert.Equal("mainmenu", EngineHost.SceneName);
        Assert.True(Shown(game.Menu.startP));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void L9_OkButtonShowsTheTimerAtOneHundred()
    {
        checkpoints level = OpenLevel(1);
        Play("click okbtnhide");
        Assert.False(Shown(level.okbutton));
        Assert.True(Shown(level.timerText.gameObject));
        Assert.Equal("100", level.timerText.text);
    }

    [Fact]
    public void L10_ArrowTurnsTowardTheNearerCheckpoint()
    {
        OpenLevel(1);
        lookAt arrow = Named("arrow")[0].GetComponent<lookAt>();
        AssertFaces(arrow, arrow.check1);
        Play("fly", "fly", "fly");
        AssertFaces(arrow, arrow.check3);
    }

    static void AssertFaces(lookAt arrow, Transform target)
    {
        // The arrow's forward axis is compared with the unit vector toward the target; a distance
        // under 1e-4 counts as facing.
        Vector3 facing = arrow.transform.rotation * Vector3.forward;
        Vector3 toward = target.position - arrow.transform.position;
        toward = toward * (1 / toward.magnitude);
        Assert.True(Vector3.Distance(facing, toward) < 1e-4f, facing + " is not " + toward);
    }

    [Fact]
    public void L11_EnviroSpawnsOneCopyOfEach()
    {
        OpenLevel(1);
        GameObject[] clouds = Named("cloud");
        GameObject[] islands = Named("island");
        // Two objects of each name, sharing position or rotation, mean exactly one copy was made
        // of each source.
        Assert.Equal(2, clouds.Length);
        Assert.Equal(2, islands.Length);
        Assert.Equal(clouds[0].transform.position, clouds[1].transform.position);
        Assert.Equal(islands[0].transform.rotation, islands[1].transform.rotation);
    }

    [Fact]
    public void L12_CollidersScriptRestoresTimeOnStart()
    {
        OpenLevel(1);
        Time.timeScale = 0.25f;
        new GameObject("colliders").AddComponent<collidersScript>();
        // A short wait lets the new component's Start run, which must bring the scale from 0.25
        // back to 1.
        Play("wait 0.02");
        Assert.Equal(1, Time.timeScale);
    }
}
