// Builds the game's two scenes as the Unity scenes would hold them: the project's own components,
// every field the scripts use wired, and blank objects where the art would be.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public partial class Game
{
    /// <summary>
    /// These fields hold the scripts last built: Menu is set by BuildMenu and the others by
    /// BuildLevel, and loading another scene does not clear them.
    /// </summary>
    public playmanuscene Menu;
    public levelSelection Selection;
    public rest Rest;
    public enviro Enviro;
    public InnerMap Map;
    public MapArrow Arrow;
    public MarkerGroup Markers;

    // The objects whose being shown the screen reports.
    readonly List<GameObject> shown = new List<GameObject>();

    /// <summary>
    /// Creates one object, parents it (a null parent leaves it at the root), sets its active flag,
    /// and with watch set adds it to shown so that Show reports it.
    /// </summary>
    GameObject Make(string name, GameObject parent, bool active = true, bool watch = false)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent == null ? null : parent.transform);
        go.SetActive(active);
        if (watch)
        {
            shown.Add(go);
        }
        return go;
    }

    /// <summary>
    /// Game.Click skips buttons whose interactable is false, so the level buttons built with false
    /// cannot be clicked until a script turns them on.
    /// </summary>
    Button MakeButton(string name, GameObject parent, UnityAction click, bool interactable = true)
    {
        Button button = Make(name, parent).AddComponent<Button>();
        button.onClick.AddListener(click);
        button.interactable = interactable;
        return button;
    }

    Text MakeText(string name, GameObject parent, string text, bool active = true)
    {
        Text label = Make(name, parent, active).AddComponent<Text>();
        label.text = text;
        return label;
    }

    void BuildMenu()
    {
        // LoadScene calls this after it has swapped in an empty object list, so the entries left
        // from the other scene are dropped here too.
        shown.Clear();
        Make("sounddd", null).AddComponent<AudioSource>();
        GameObject canvas = Make("Canvas", null);
        // The chained assignment stores the component both in the Menu field and in m.
        playmanuscene m = Menu = Make("menu", null).AddComponent<playmanuscene>();
        // startP is the only panel shown at first; the others start inactive, and pmp sits at the
        // root rather than under the canvas.
        m.startP = Make("startP", canvas, true, true);
        m.pmp = Make("pmp", null, false, true);
        m.PlanGuiP = Make("PlanGuiP", canvas, false, true);
        m.selectlevelP = Make("selectlevelP", canvas, false, true);
        m.Coin = Make("Coin", canvas, false, true);
        m.SoundP = Make("SoundP", canvas, false, true);
        m.Exitp = Make("Exitp", canvas, false, true);
        m.lodbar = Make("lodbar", canvas, false, true);
        // soundOn starts inactive and soundOff active, but both sit under the inactive SoundP, so
        // Show lists neither until SoundP is shown.
        m.soundOn = Make("soundOn", m.SoundP, false, true);
        m.soundOff = Make("soundOff", m.SoundP, true, true);
        m.coint = MakeText("coint", canvas, "");
        // The label sits under PlanGuiP and starts inactive; the field gets its GameObject, not
        // the Text.
        m.insuficentcointext = MakeText("insuficentcointext", m.PlanGuiP, "Not enough coins", false).gameObject;
        m.btnSoundClick = new[] { new AudioClip { name = "click1" }, new AudioClip { name = "click2" } };
        // Range(0, 4) makes Plane0 to Plane3, each watched and active under the inactive pmp, and
        // each with a rotateplanes script.
        m.Planes = Enumerable.Range(0, 4).Select(n => Make("Plane" + n, m.pmp, true, true)).ToArray();
        foreach (GameObject plane in m.Planes)
        {
            plane.AddComponent<rotateplanes>();
        }
        MakeButton("Startbtn", m.startP, m.Startbtn);
        MakeButton("soundbtn", m.startP, m.soundbtn);
        MakeButton("rateUs", m.startP, m.rateUs);
        MakeButton("More", m.startP, m.More);
        MakeButton("gobackstart", m.PlanGuiP, m.gobackstart);
        MakeButton("previous", m.PlanGuiP, m.previous);
        MakeButton("next", m.PlanGuiP, m.next);
        MakeButton("gotolevels", m.PlanGuiP, m.gotolevels);
        // btns holds select at index 0 and buy1 to buy3 at 1 to 3, and all three buy buttons call
        // the same unlock.
        m.btns = new[]
        {
            MakeButton("select", m.PlanGuiP, m.selectionbutton).gameObject,
            MakeButton("buy1", m.PlanGuiP, m.unlock).gameObject,
            MakeButton("buy2", m.PlanGuiP, m.unlock).gameObject,
            MakeButton("buy3", m.PlanGuiP, m.unlock).gameObject
        };
        MakeButton("backp", m.Coin, m.backp);
        // Range(1, 20) gives level1 to level20, each starting not interactable; each lambda
        // captures its own n, so level5 calls LevelSelectionBtn(5).
        m.LevelNum = Enumerable.Range(1, 20).Select(n => MakeButton("level" + n, m.selectlevelP, () => m.LevelSelectionBtn(n), false)).ToArray();
        MakeButton("gobacktoPSM", m.selectlevelP, m.gobacktoPSM);
        MakeButton("sound_on", m.SoundP, m.sound_on);
        MakeButton("soundback", m.SoundP, m.soundback);
        MakeButton("Exit", m.Exitp, m.Exit);
        MakeButton("Cancel", m.Exitp, m.Cancel);
    }

    void BuildLevel()
    {
        shown.Clear();
        GameObject canvas = Make("Canvas", null);
        // The win, fail and pause panels start inactive; of the panels only controls is shown at
        // first.
        GameObject levelCom = Make("levelCom", canvas, false, true);
        GameObject levelFail = Make("levelFail", canvas, false, true);
        GameObject levelP = Make("levelP", canvas, false, true);
        GameObject controls = Make("controls", canvas, true, true);
        GameObject slider = Make("slider", controls);
        // Four watched, inactive explosion objects at the root, handed to every plane as
        // ParticalS1 to ParticalS4.
        GameObject[] particles = Enumerable.Range(1, 4).Select(n => Make("explosion" + n, null, false, true)).ToArray();
        // The button lambdas call Player() on each click, so the plane's script is looked up when
        // the button is pressed, not when the scene is built.
        GameObject okbutton = MakeButton("okbtnhide", canvas, () => Player().okbtnhide()).gameObject;
        MakeButton("gamepause", canvas, () => Player().gamepause());
        MakeButton("Resumegame", levelP, () => Player().Resumegame());
        // Each of levelP, levelFail and levelCom gets its own MainMenu and Restart button under
        // the same names; only NextGame belongs to levelCom alone.
        foreach (GameObject panel in new[] { levelP, levelFail, levelCom })
        {
            MakeButton("MainMenu", panel, () => Player().MainMenu());
            MakeButton("Restart", panel, () => Player().Restart());
        }
        MakeButton("NextGame", levelCom, () => Player().NextGame());
        // chkpointtext and timerText start inactive, and obtainScore starts at "0".
        Text chkpointtext = MakeText("chkpointtext", canvas, "checkpoint", false);
        Text timer = MakeText("timerText", canvas, "", false);
        Text obtain = MakeText("obtainScore", canvas, "0");
        Text total = MakeText("totalScore", canvas, "");
        Text coins = MakeText("coinstext", canvas, "");
        AudioSource points = Make("PointsSound", null).AddComponent<AudioSource>();

        Selection = Make("levelSelection", null).AddComponent<levelSelection>();
        // The four skies are only named materials; Show prints the name of whichever one
        // RenderSettings.skybox holds.
        Selection.sky1 = new Material { name = "sky1" };
        Selection.sky2 = new Material { name = "sky2" };
        Selection.sky3 = new Material { name = "sky3" };
        Selection.sky4 = new Material { name = "sky4" };
        // Four planes, Aeroplan0 to Aeroplan3, all inactive and tagged Player, each with a
        // Rigidbody, a watched inactive child named landed, and a checkpoints script wired to the
        // same shared panels, texts, slider, sound and particles, so whichever plane is turned on
        // drives the one set of UI.
        Selection.Aeroplans = Enumerable.Range(0, 4).Select(n =>
        {
            GameObject plane = Make("Aeroplan" + n, null, false);
            plane.tag = "Player";
            plane.AddComponent<Rigidbody>();
            Make("landed", plane, false, true);
            checkpoints c = plane.AddComponent<checkpoints>();
            c.levelCom = levelCom;
            c.levelFail = levelFail;
            c.levelP = levelP;
            c.ParticalS1 = particles[0];
            c.ParticalS2 = particles[1];
            c.ParticalS3 = particles[2];
            c.ParticalS4 = particles[3];
            c.sliderScr = slider;
            c.chkpointtext = chkpointtext.gameObject;
            c.okbutton = okbutton;
            c.obtainScore = obtain;
            c.totalScore = total;
            c.timerText = timer;
            c.PointsSound = points;
            c.scripthide = controls;
            c.coinstext = coins;
            return plane;
        }).ToArray();
        Selection.Levels = Enumerable.Range(1, 20).Select(n =>
        {
            GameObject level = Make("Level" + n, null, false);
            // (n - 1) / 3 + 3 uses integer division: Level1 to Level3 get 3 checkpoints, Level4 to
            // Level6 get 4, and Level19 and Level20 get 9. Checkpoint k sits at (300k, 50, 500k),
            // so checkpoint2 is at (600, 50, 1000).
            Transform[] gates = Enumerable.Range(1, (n - 1) / 3 + 3).Select(k =>
            {
                GameObject gate = Make("checkpoint" + k, level);
                gate.tag = "checkpoints";
                gate.transform.position = new Vector3(300 * k, 50, 500 * k);
                // This collider is what Fly finds through GetComponent<Collider> and sends as the
                // trigger.
                gate.AddComponent<CapsuleCollider>();
                return gate.transform;
            }).ToArray();
            // Each level has one child tagged buildings, which the crash action sends as the
            // collision's other object.
            Make("building", level).tag = "buildings";
            lookAt arrow = Make("arrow", level).AddComponent<lookAt>();
            arrow.transform.position = new Vector3(600, 50, 0);
            // Every level has at least 3 checkpoints, so gates[2] always exists; the arrow's plane
            // is Aeroplan0 in every level.
            arrow.check1 = gates[0];
            arrow.check2 = gates[1];
            arrow.check3 = gates[2];
            arrow.plane = Selection.Aeroplans[0];
            return level;
        }).ToArray();

        Rest = Make("rest", null).AddComponent<rest>();
        // Rest gets the fail panel as dd.
        Rest.dd = levelFail;
        Enviro = Make("enviro", null).AddComponent<enviro>();
        // The cloud and island are blank objects whose only set values are a position and a
        // 45-degree turn about y.
        Enviro.one = Make("cloud", null);
        Enviro.one.transform.position = new Vector3(40, 300, 900);
        Enviro.two = Make("island", null);
        Enviro.two.transform.rotation = Quaternion.Euler(0, 45, 0);
        Make("colliders", null).AddComponent<collidersScript>();

        GameObject minimap = Make("minimap", canvas);
        Map = minimap.AddComponent<InnerMap>();
        ((RectTransform)minimap.transform).sizeDelta = new Vector2(200, 100);
        GameObject arrowImage = Make("maparrow", minimap);
        arrowImage.AddComponent<Image>();
        Arrow = arrowImage.AddComponent<MapArrow>();
        Markers = Make("markers", minimap).AddComponent<MarkerGroup>();
    }

    // The flying plane's own checkpoints component, which the level's buttons call.
    checkpoints Player()
    {
        // Called from the level's button listeners at click time.
        return GameObject.FindGameObjectWithTag("Player").GetComponent<checkpoints>();
    }
}
