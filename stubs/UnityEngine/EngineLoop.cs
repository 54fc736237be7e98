// Stand-in for the Unity engine, which can't be had here: the frame loop, coroutines, destroys and
// level loads, time, input, PlayerPrefs and Application. The host program steps the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>The host's side of the engine: the loaded level's objects, and one call a frame.</summary>
    public static class EngineLoop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(Object target, double at)> destroys = new List<(Object, double)>();
        internal static string pendingLevel;
        internal static AsyncOperation pendingLoad;

        class Routine
        {
            public MonoBehaviour owner;
            public string name;
            public IEnumerator body;
            public double resumeAt;
            public int frame;
            public bool stopped;
        }

        /// <summary>A fresh start of the app: no objects, coroutines, input or listeners; PlayerPrefs stay.</summary>
        public static void Reset()
        {
            foreach (var g in objects)
                Kill(g);
            objects.Clear();
            routines.Clear();
            destroys.Clear();
            pendingLevel = null;
            pendingLoad = null;
            Time.timeScale = 1f;
            Time.clock = 0;
            Time.frameCount = 0;
            Input.touches = new Touch[0];
            Input.keysHeld.Clear();
            Input.mouseButtonsHeld.Clear();
            Input.mousePosition = Input.acceleration = Vector3.zero;
            Application.loadedLevelName = "";
            Application.openedURL = null;
            SceneManager.Clear();
        }

        /// <summary>One frame of the given length: Start, Update, coroutines, LateUpdate, then destroys and a level load.</summary>
        public static void Step(float seconds)
        {
            // The frame length comes from the host, not from a clock, so Run(1f) advances the game
            // exactly 1 s in ten frames of 0.1 s, unlike Unity, whose deltaTime is the real time
            // since the last frame.
            Time.deltaTime = seconds * Time.timeScale;
            Time.clock += Time.deltaTime;
            Time.frameCount++;
            foreach (var script in Live().Where(b => !b.started))
            {
                script.started = true;
                Call(script, "Start");
            }
            foreach (var script in Live().Where(b => b.started))
                Call(script, "Update");
            foreach (var r in routines.ToList())
                if (r.frame < Time.frameCount && Time.clock >= r.resumeAt - 1e-4)
                    Advance(r);
            foreach (var script in Live().Where(b => b.started))
                Call(script, "LateUpdate");

            foreach (var d in destroys.Where(d => d.at <= Time.clock + 1e-4).ToList())
            {
                destroys.Remove(d);
                Kill(d.target);
            }
            if (pendingLevel != null)
            {
                string level = pendingLevel;
                pendingLevel = null;
                foreach (var g in objects.Where(g => !Root(g).kept).ToList())
                    Kill(g);
                Application.loadedLevelName = level;
                // Here progress stays 0 until the frame that loads and then becomes 1, whereas
                // Unity reports it growing while the load runs.
                if (pendingLoad != null)
                    pendingLoad.progress = 1f;
                SceneManager.Loaded(level);
            }
            objects.RemoveAll(g => g.destroyed);
        }

        /// <summary>Steps frames of the given length for that many seconds of real time.</summary>
        public static void Run(float seconds, float frame = 0.1f)
        {
            for (int i = (int)Math.Round(seconds / frame); i > 0; i--)
                Step(frame);
        }

        static List<MonoBehaviour> Live() =>
            objects.Where(g => !g.destroyed && g.activeInHierarchy)
                .SelectMany(g => g.components.OfType<MonoBehaviour>())
                .Where(b => b.enabled && !b.destroyed).ToList();

        static GameObject Root(GameObject g) => g.transform.parent == null ? g : Root(g.transform.parent.gameObject);

        internal static object Call(MonoBehaviour script, string methodName, object value = null)
        {
            var method = script.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => m.Name == methodName);
            if (method == null)
                return null;
            try
            {
                return method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        internal static void Awaken(GameObject g)
        {
            if (!g.activeInHierarchy)
                return;
            foreach (var script in g.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList())
            {
                script.awoken = true;
                Call(script, "Awake");
            }
            foreach (var child in g.transform.children.ToList())
                Awaken(child.gameObject);
        }

        /// <summary>Runs the routine to its first yield at once.</summary>
        internal static void StartCoroutine(MonoBehaviour owner, string name, IEnumerator body)
        {
            if (body == null)
                return;
            var r = new Routine { owner = owner, name = name, body = body };
            routines.Add(r);
            Advance(r);
        }

        /// <summary>Stops every coroutine of that name on that script, the one calling it too.</summary>
        internal static void StopCoroutine(MonoBehaviour owner, string name)
        {
            foreach (var r in routines.Where(r => r.owner == owner && r.name == name))
                r.stopped = true;
        }

        static void Advance(Routine r)
        {
            if (r.stopped || !r.owner || !r.owner.gameObject.activeInHierarchy || !r.body.MoveNext() || r.stopped)
            {
                routines.Remove(r);
                return;
            }
            r.frame = Time.frameCount;
            // Only WaitForSeconds delays a routine here. Any other yielded value, including
            // WaitForEndOfFrame, a nested IEnumerator or another coroutine, resumes it on the next
            // frame, whereas Unity waits for the end of the frame or for the nested routine to
            // finish.
            r.resumeAt = r.body.Current is WaitForSeconds wait ? Time.clock + wait.seconds : 0;
        }

        internal static void Destroy(Object target, float delay) => destroys.Add((target, Time.clock + delay));

        static void Kill(Object target)
        {
            if (target is null || target.destroyed)
                return;
            target.destroyed = true;
            if (target is GameObject g)
            {
                foreach (var c in g.components)
                    c.destroyed = true;
                foreach (var child in g.transform.children.ToList())
                    Kill(child.gameObject);
            }
            else if (target is Component c)
                c.gameObject.components.Remove(c);
        }
    }

    public static class Time
    {
        internal static double clock;
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
        internal static int frameCount;
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    /// <summary>What the player is doing now: set by the host.</summary>
    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static readonly HashSet<string> keysHeld = new HashSet<string>();
        public static readonly HashSet<int> mouseButtonsHeld = new HashSet<int>();
        public static Vector3 mousePosition;
        public static Vector3 acceleration;

        public static bool GetKey(string name) => keysHeld.Contains(name);
        public static bool GetMouseButton(int button) => mouseButtonsHeld.Contains(button);
    }

    /// <summary>Kept in memory only.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    public class AsyncOperation
    {
        public float progress { get; internal set; }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";

        /// <summary>There is no browser here: the last address OpenURL was given, for the host to read.</summary>
        public static string openedURL { get; internal set; }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadLevel(string name)
        {
            EngineLoop.pendingLevel = name;
            EngineLoop.pendingLoad = null;
        }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            LoadLevel(name);
            return EngineLoop.pendingLoad = new AsyncOperation();
        }

        public static void OpenURL(string url)
        {
            openedURL = url;
            Console.WriteLine("OpenURL " + url);
        }
    }

    /// <summary>There are no asset files here: every load gives a blank object.</summary>
    public static class Resources
    {
        /// <summary>
        /// For a path with no asset Unity gives null, which this stub never does.
        /// </summary>
        public static Object Load(string path) => new GameObject(path, false);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        /// <summary>Raised when a level has loaded: there are no scene files, so the host lays out its objects.</summary>
        public static event UnityEngine.Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;

        internal static void Loaded(string name) => sceneLoaded?.Invoke(new Scene { name = name }, LoadSceneMode.Single);
        internal static void Clear() => sceneLoaded = null;
    }
}
