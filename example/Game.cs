// The engine's part for the example and the tests: loads the scenes, runs frames, and passes on the
// player's actions (a touch on a button, a key, flying through a checkpoint, a crash, waiting).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public partial class Game
{
    /// <summary>
    /// Printed for any line that matches none of the forms in Do, including a known action with a
    /// bad argument, such as "wait soon" or "key Space".
    /// </summary>
    const string Actions = "actions: click BUTTON | key Escape | fly | crash | wait SECONDS";

    public Game()
    {
        // Reset comes first so that no objects, time scale or volume carry over from an earlier
        // Game; scenes must be registered before LoadScene, which calls the builder by name, and
        // the one Frame lets the menu's scripts run Start and a first Update before anything is
        // shown.
        EngineHost.Reset();
        EngineHost.Register("mainmenu", BuildMenu);
        EngineHost.Register("Main", BuildLevel);
        EngineHost.LoadScene("mainmenu");
        EngineHost.Frame();
    }

    public void Do(string line)
    {
        // One word is the action itself; two words become "word _" with the second as argument;
        // any other count gives "", which falls to the usage text. For "wait 1.5" the action is
        // "wait _" and the argument "1.5"; "fly now" becomes "fly _", which matches nothing.
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string action = words.Length == 1 ? words[0] : words.Length == 2 ? words[0] + " _" : "";
        string argument = words.Length == 2 ? words[1] : "";
        KeyCode key;
        float seconds;
        if (action == "click _")
        {
            Click(argument);
        }
        else if (action == "key _" && Enum.TryParse(argument, out key))
        {
            // The key is only queued here; Input.GetKeyDown sees it during the Frame run below and
            // no longer after it.
            EngineHost.Press(key);
        }
        else if (action == "fly" && Plane() != null)
        {
            Fly();
        }
        else if (action == "crash" && Plane() != null && Level() != null)
        {
            EngineHost.Send(Plane(), "OnCollisionEnter", new Collision(Children(Level()).First(t => t.gameObject.tag == "buildings").gameObject));
        }
        else if (action == "wait _" && float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
        {
            // Run already advances the frames, 0.02 seconds each, so "wait 1" runs 50 of them, and
            // the return skips the extra frame below.
            EngineHost.Run(seconds);
            Show();
            return;
        }
        else
        {
            Console.WriteLine(Actions);
            return;
        }
        // Objects hands out the list itself and LoadScene swaps in a new one, so a changed
        // reference shows that the frame below ended by loading a scene, as after
        // Application.LoadLevel.
        object scene = EngineHost.Objects;
        EngineHost.Frame();
        if (EngineHost.Objects != scene)
        {
            // The screen shows a newly loaded scene once its first frame has run.
            EngineHost.Frame();
        }
        Show();
    }

    // A touch reaches a button only when it is shown and interactable.
    void Click(string name)
    {
        // Live yields only buttons on objects active in the hierarchy, and the first interactable
        // one with the name wins when several share it, as the MainMenu and Restart buttons do.
        Button button = Live<Button>().FirstOrDefault(b => b.name == name && b.interactable);
        if (button == null)
        {
            Console.WriteLine("no button " + name + " to click");
            return;
        }
        button.onClick.Invoke();
    }

    // The plane moves to the next checkpoint of the open level, and the checkpoint's trigger reaches it.
    void Fly()
    {
        // Children are walked in order, so the first checkpoint that is still active and has an
        // enabled collider is chosen and earlier ones that are inactive or have a disabled
        // collider are skipped; with none left, gate is null.
        Collider gate = Level() == null ? null : Children(Level())
            .Where(t => t.gameObject.tag == "checkpoints" && t.gameObject.activeSelf)
            .Select(t => t.GetComponent<Collider>()).FirstOrDefault(c => c.enabled);
        if (gate == null)
        {
            Console.WriteLine("no checkpoint left to fly through");
            return;
        }
        // Moving the plane before sending the trigger means a script that reads the plane's
        // position in OnTriggerEnter finds it at the checkpoint.
        Plane().transform.position = gate.transform.position;
        EngineHost.Send(Plane(), "OnTriggerEnter", gate);
    }

    static System.Collections.Generic.IEnumerable<Transform> Children(GameObject go)
    {
        return Enumerable.Range(0, go.transform.childCount).Select(go.transform.GetChild);
    }

    GameObject Plane()
    {
        // Outside the Main scene this gives null, which turns fly and crash into the usage text
        // and leaves the plane line out of Show.
        return EngineHost.SceneName == "Main" ? GameObject.FindGameObjectWithTag("Player") : null;
    }

    GameObject Level()
    {
        // Selection is set only by BuildLevel; every caller tests Plane() first, which is non-null
        // only in Main, so Selection is never read while still null.
        return Selection.Levels.FirstOrDefault(l => l.activeSelf);
    }

    System.Collections.Generic.IEnumerable<T> Live<T>()
    {
        // GetComponent<T> gives null on objects without a T, and the last Where drops those.
        return EngineHost.Objects.Where(go => go.activeInHierarchy).Select(go => go.GetComponent<T>()).Where(c => c != null);
    }

    // What the screen would show.
    public void Show()
    {
        Console.WriteLine("scene " + EngineHost.SceneName + " | time scale " + Time.timeScale + " | volume " + AudioListener.volume
            + (RenderSettings.skybox ? " | sky " + RenderSettings.skybox.name : ""));
        if (Plane() != null)
        {
            Console.WriteLine("plane " + Plane().name + " at " + Plane().transform.position
                + (Level() == null ? "" : " in " + Level().name));
        }
        // Only objects made with watch set are listed, and of those only the ones active in the
        // hierarchy, so a panel under an inactive parent stays unlisted.
        Console.WriteLine("shown: " + string.Join(", ", shown.Where(go => go.activeInHierarchy).Select(go => go.name)));
        Console.WriteLine("texts: " + string.Join(", ", Live<Text>().Select(t => t.name + " \"" + t.text + "\"")));
        Console.WriteLine("buttons: " + string.Join(" ", Live<Button>().Where(b => b.interactable).Select(b => b.name)));
    }
}
