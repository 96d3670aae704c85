// Plain stand-in for the Unity engine's player loop (UnityEngine, UnityEngine.SceneManagement): frames, time,
// coroutines, Invoke, scene loading through builders that the host registers, Resources, PlayerPrefs and Debug.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    // The host's side of the engine: what Unity itself does with scenes, frames and prefabs.
    public static class Engine
    {
        internal class Routine { public MonoBehaviour owner; public string name; public IEnumerator body; public int frame; public double wake; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        public static readonly List<Action> scenes = new List<Action>();
        internal static double time, levelStart;
        static int frame, pending = -1;

        internal static GameObject Root(GameObject go) => go.transform.parent == null ? go : Root(go.transform.parent.gameObject);

        // Every object of the loaded scene, hidden ones too; prefabs are not in it.
        public static IEnumerable<GameObject> Scene() => objects.Where(g => !Root(g).prefab).ToList();

        // Keeps the object and its children out of the scene, to be copied with Instantiate.
        public static GameObject Prefab(GameObject go)
        {
            go.prefab = true;
            return go;
        }

        public static void Load(int index)
        {
            pending = -1;
            foreach (var go in Scene().Where(g => !Root(g).kept))
                Object.Destroy(go);
            levelStart = time;
            scenes[index]();
        }

        public static void Frame()
        {
            frame++;
            var live = Scene().Where(g => g.activeInHierarchy).SelectMany(g => g.components).ToList();
            foreach (var c in live.Where(c => !c.awoken).ToList())
            {
                c.awoken = true;
                Call(c, "Awake");
            }
            foreach (var c in live.Where(c => !c.started).ToList())
            {
                c.started = true;
                Call(c, "Start");
            }
            // FixedUpdate runs at most once per frame in this stub, and only while timeScale is
            // above zero. Unity instead runs it zero or more times per frame at a fixed timestep.
            if (Time.timeScale > 0)
                foreach (var c in live)
                    Call(c, "FixedUpdate");
            foreach (var c in live)
                Call(c, "Update");
            time += Time.deltaTime;
            foreach (var r in routines.ToList())
                if (routines.Contains(r) && r.frame < frame && r.wake <= time + 1e-6)
                    Step(r);
            if (pending >= 0)
                Load(pending);
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out var m))
                methods[(type, name)] = m = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return m;
        }

        // Calls a script's magic method, if it has one, while its object is alive and active; its exceptions go to the log.
        public static void Call(Component c, string name, params object[] args)
        {
            var m = Method(c.GetType(), name);
            if (m == null || !c || !c.gameObject.activeInHierarchy)
                return;
            try { m.Invoke(c, args); }
            catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); }
        }

        internal static void Run(MonoBehaviour owner, string name, IEnumerator body)
        {
            var r = new Routine { owner = owner, name = name, body = body };
            routines.Add(r);
            Step(r);
        }

        static void Step(Routine r)
        {
            bool more = false;
            if (r.owner && r.owner.gameObject.activeInHierarchy)
                try { more = r.body.MoveNext(); }
                catch (Exception e) { Console.Error.WriteLine(e is TargetInvocationException t ? t.InnerException : e); }
            if (!more)
            {
                routines.Remove(r);
                return;
            }
            r.frame = frame;
            r.wake = time + ((r.body.Current as WaitForSeconds)?.seconds ?? 0);
        }

        internal static IEnumerator Delay(MonoBehaviour owner, string method, float seconds)
        {
            yield return new WaitForSeconds(seconds);
            Method(owner.GetType(), method).Invoke(owner, null);
        }

        internal static void LoadAtEndOfFrame(int index) => pending = index;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// This stub returns a fixed 0.02 seconds scaled by timeScale, so each Frame advances game
        /// time by the same step. Unity measures the real time of the last frame instead.
        /// </summary>
        public static float deltaTime => 0.02f * timeScale;
        public static float timeSinceLevelLoad => (float)(Engine.time - Engine.levelStart);
    }

    public static class Resources
    {
        static readonly Dictionary<string, List<Object>> assets = new Dictionary<string, List<Object>>();

        public static void Add(string path, Object asset)
        {
            if (!assets.ContainsKey(path))
                assets[path] = new List<Object>();
            assets[path].Add(asset);
        }

        public static T[] LoadAll<T>(string path) where T : Object =>
            assets.TryGetValue(path, out var list) ? list.OfType<T>().ToArray() : new T[0];
    }

    // Values kept in memory and, once the host names a file, written to it on every change and read from it at start.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        static string file;

        public static void Open(string path)
        {
            file = path;
            if (File.Exists(path))
                foreach (var line in File.ReadAllLines(path))
                    values[line.Substring(0, line.IndexOf('\t'))] = line.Substring(line.IndexOf('\t') + 1);
        }

        static void Set(string key, string value)
        {
            if (values.TryGetValue(key, out var old) && old == value)
                return;
            values[key] = value;
            Save();
        }

        static void Save()
        {
            if (file != null)
                File.WriteAllLines(file, values.Select(p => p.Key + "\t" + p.Value));
        }

        public static int GetInt(string key) => values.TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : 0;
        public static void SetInt(string key, int value) => Set(key, value.ToString());
        public static string GetString(string key) => values.TryGetValue(key, out var v) ? v : "";
        public static void SetString(string key, string value) => Set(key, value);

        public static void DeleteAll()
        {
            values.Clear();
            Save();
        }
    }

    // Debug.Log writes to standard error, the player's log.
    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// This stub returns nothing, unlike Unity, which returns an AsyncOperation. The scene is
        /// only recorded here and swapped at the end of the current Frame, after Update and the
        /// coroutines have run.
        /// </summary>
        public static void LoadSceneAsync(int sceneBuildIndex) => Engine.LoadAtEndOfFrame(sceneBuildIndex);
    }
}
