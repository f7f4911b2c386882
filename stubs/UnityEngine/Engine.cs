// Stand-in for Unity's engine (UnityEngine): time, input, scenes, saved values, audio, physics and
// logging, recording state only. EngineHost is not Unity's: it is the host side that the example
// and the tests drive in the engine's place.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        const double FixedStep = 0.02;

        class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public double due;
        }

        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static List<GameObject> objects = new List<GameObject>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static double clock;
        static bool loading;
        internal static string pendingScene;

        public static string SceneName { get; private set; }

        public static bool HasQuit { get; internal set; }

        public static IReadOnlyList<GameObject> Objects { get { return objects; } }

        // A fresh start of the app: no scenes, objects, time or volume left from before.
        public static void Reset()
        {
            scenes.Clear();
            objects = new List<GameObject>();
            invokes.Clear();
            pressed.Clear();
            keysDown.Clear();
            clock = 0;
            pendingScene = null;
            SceneName = null;
            HasQuit = false;
            Time.timeScale = 1;
            AudioListener.volume = 1;
            RenderSettings.skybox = null;
        }

        public static void Register(string scene, Action build)
        {
            scenes[scene] = build;
        }

        // The old scene's objects and pending Invokes go; statics and saved values stay.
        public static void LoadScene(string scene)
        {
            objects = new List<GameObject>();
            invokes.Clear();
            SceneName = scene;
            loading = true;
            scenes[scene]();
            loading = false;
            Console.WriteLine("[engine] scene " + scene + " loaded");
            foreach (GameObject go in objects.ToArray())
            {
                if (go.activeInHierarchy)
                {
                    Activated(go);
                }
            }
        }

        internal static void Add(GameObject go)
        {
            objects.Add(go);
        }

        // Awake for each component that has not had it, on an object now active in the scene.
        internal static void Activated(GameObject go)
        {
            if (loading || !go.activeInHierarchy || !objects.Contains(go))
            {
                return;
            }
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour m && !m.awoken)
                {
                    m.awoken = true;
                    Call(m, "Awake");
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                Activated(child.gameObject);
            }
        }

        public static void Press(KeyCode key)
        {
            pressed.Add(key);
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FixedStep); i > 0 && !HasQuit; i--)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            keysDown.UnionWith(pressed);
            pressed.Clear();
            // Here every frame is a fixed 0.02 seconds times timeScale, so deltaTime is 0 while
            // the time scale is 0; in Unity deltaTime is the measured length of the last frame.
            Time.deltaTime = (float)(FixedStep * Time.timeScale);
            clock += FixedStep * Time.timeScale;
            List<MonoBehaviour> live = objects.Where(go => go.activeInHierarchy)
                .SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour m in live)
            {
                if (!m.started && m.gameObject.activeInHierarchy)
                {
                    m.started = true;
                    Call(m, "Start");
                }
            }
            foreach (MonoBehaviour m in live)
            {
                if (m.started && m.gameObject.activeInHierarchy)
                {
                    Call(m, "Update");
                }
            }
            Invocation next;
            // Due within a millionth of a second, so that rounding does not put it off by a frame.
            while ((next = invokes.Where(i => i.due <= clock + 1e-6).OrderBy(i => i.due).FirstOrDefault()) != null)
            {
                invokes.Remove(next);
                if (!Call(next.target, next.method))
                {
                    Debug.LogError("Trying to Invoke method: " + next.target.GetType().Name + "." + next.method + " couldn't be called.");
                }
            }
            keysDown.Clear();
            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                LoadScene(scene);
            }
        }

        // Delivers a physics message (OnTriggerEnter, OnCollisionEnter) to the components of the
        // object that was hit.
        public static void Send(GameObject target, string message, object argument)
        {
            if (!target.activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour m in target.components.OfType<MonoBehaviour>().ToArray())
            {
                MethodInfo method = m.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method != null)
                {
                    Run(m, method, argument);
                }
            }
        }

        internal static void Invoke(MonoBehaviour target, string method, float delay)
        {
            // Stable order: a later Invoke with the same due time runs after an earlier one.
            invokes.Add(new Invocation { target = target, method = method, due = clock + delay });
        }

        internal static void CancelInvoke(MonoBehaviour target, string method)
        {
            invokes.RemoveAll(i => i.target == target && i.method == method);
        }

        static bool Call(MonoBehaviour m, string name)
        {
            MethodInfo method;
            if (!methods.TryGetValue((m.GetType(), name), out method))
            {
                method = m.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                methods[(m.GetType(), name)] = method;
            }
            if (method == null)
            {
                return false;
            }
            Run(m, method);
            return true;
        }

        // As in Unity, an exception in one script is logged and the frame goes on.
        static void Run(MonoBehaviour m, MethodInfo method, params object[] arguments)
        {
            try
            {
                method.Invoke(m, method.GetParameters().Length == 0 ? null : arguments);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine("[exception] " + e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + m.GetType().Name + "." + method.Name);
            }
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public enum KeyCode
    {
        /// <summary>
        /// Only Escape exists here, unlike Unity's full key list, so the example's key action can
        /// name no other key.
        /// </summary>
        Escape
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return EngineHost.keysDown.Contains(key);
        }
    }

    public static class Application
    {
        // Loads at the end of the frame.
        public static void LoadLevel(string name)
        {
            EngineHost.pendingScene = name;
        }

        public static void Quit()
        {
            // Unity closes the player and ignores Quit in the editor; here the process goes on and
            // only HasQuit is set, which stops Run and the example's input loop.
            Console.WriteLine("[engine] quit");
            EngineHost.HasQuit = true;
        }

        public static void OpenURL(string url)
        {
            // Only printed; Unity hands the address to the system's browser.
            Console.WriteLine("[engine] open " + url);
        }
    }

    // Saved values, kept in a plain text file (key=value a line) so they last from one run to the
    // next. Where the file lives is a setting: FilePath, at first PLAYERPREFS_FILE or
    // playerprefs.txt in the working folder.
    public static class PlayerPrefs
    {
        static string path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";
        static Dictionary<string, int> values;

        public static string FilePath
        {
            get { return path; }
            set { path = value; values = null; }
        }

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, int>();
                    foreach (string line in File.Exists(path) ? File.ReadAllLines(path) : new string[0])
                    {
                        int eq = line.LastIndexOf('=');
                        values[line.Substring(0, eq)] = int.Parse(line.Substring(eq + 1));
                    }
                }
                return values;
            }
        }

        public static int GetInt(string key)
        {
            int value;
            return Values.TryGetValue(key, out value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            // Each SetInt rewrites the whole file, whereas Unity keeps changes in memory until
            // PlayerPrefs.Save or an orderly quit.
            File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine("[log] " + message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("[error] " + message);
        }

        /// <summary>
        /// Empty here; in Unity it clears the developer console of development builds.
        /// </summary>
        public static void ClearDeveloperConsole()
        {
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public float volume = 1;
        public AudioClip clip;
        public bool isPlaying;

        public void Play()
        {
            // isPlaying never goes back to false here, since no sound is played; in Unity it turns
            // false when the clip ends.
            isPlaying = true;
        }

        // Leaves a "One shot audio" object playing the clip.
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            GameObject go = new GameObject("One shot audio");
            go.transform.position = position;
            AudioSource source = go.AddComponent<AudioSource>();
            source.clip = clip;
            source.Play();
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class Material : Object
    {
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class CapsuleCollider : Collider
    {
    }

    public class Rigidbody : Component
    {
        public bool freezeRotation;
        public bool isKinematic;
    }

    public class Collision
    {
        public readonly GameObject gameObject;

        public Collision(GameObject other)
        {
            gameObject = other;
        }
    }

    public class WaitForSeconds
    {
        /// <summary>
        /// The delay is ignored, unlike Unity, where yielding this holds a coroutine for that many
        /// scaled seconds.
        /// </summary>
        public WaitForSeconds(float seconds)
        {
        }
    }
}
