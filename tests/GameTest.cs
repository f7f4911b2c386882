// Shared set-up: each test starts the app afresh, with its own saved values and no ad loaded,
// and reads what the game and the stand-ins print.
using System;
using System.IO;
using System.Linq;
using admob;
using Heyzap;
using StartApp;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;
    protected Game game;

    protected GameTest()
    {
        // A new file per test keeps saved values from leaking between tests, and Dispose deletes
        // it; since this file and the console are process-wide, the assembly's tests run one at a
        // time.
        PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
        // These ad flags are static, so each is cleared here to begin with no ad ready or loaded.
        Advertisement.ready = false;
        HZInterstitialAd.loaded = false;
        StartAppWrapper.loaded = false;
        Admob.Instance().interstitialLoaded = false;
        Admob.Instance().banners.Clear();
        Console.SetOut(output);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(PlayerPrefs.FilePath);
    }

    protected void Launch(params (string key, int value)[] saved)
    {
        foreach ((string key, int value) in saved)
        {
            PlayerPrefs.SetInt(key, value);
        }
        game = new Game();
    }

    protected void Play(params string[] lines)
    {
        foreach (string line in lines)
        {
            game.Do(line);
        }
    }

    // From the menu, as a player: plane 0, then level n with n - 1 levels beaten, unless said.
    protected checkpoints OpenLevel(int n, int unlocked = -1, int coins = 0)
    {
        // Unless unlocked is given, n - 1 levels count as beaten, just enough to open level n:
        // OpenLevel(4) saves unlockLevel 3.
        Launch(("unlockLevel", unlocked < 0 ? n - 1 : unlocked), ("coins", coins));
        Play("click Startbtn", "click select", "click level" + n, "wait 6");
        Assert.Equal("Main", EngineHost.SceneName);
        return Player;
    }

    protected void Complete(checkpoints level)
    {
        // One fly per checkpoint: a level with total 4 takes four.
        for (int i = 0; i < level.total; i++)
        {
            Play("fly");
        }
    }

    protected static checkpoints Player
    {
        get { return GameObject.FindGameObjectWithTag("Player").GetComponent<checkpoints>(); }
    }

    // What was printed since the last call.
    protected string Printed()
    {
        string text = output.ToString();
        output.GetStringBuilder().Clear();
        return text;
    }

    protected static int Saved(string key)
    {
        return PlayerPrefs.GetInt(key);
    }

    protected static bool Shown(GameObject go)
    {
        return go.activeInHierarchy;
    }

    protected static string Banner()
    {
        return Admob.Instance().banners["defaultBanner"];
    }

    protected static GameObject[] Named(string name)
    {
        // Unlike GameObject.Find, this returns inactive objects too, and every match rather than
        // the first.
        return EngineHost.Objects.Where(go => go.name == name).ToArray();
    }
}
