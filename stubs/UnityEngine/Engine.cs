// Stand-in for Unity's engine (UnityEngine): the frame loop, scenes, time, input, saved prefs and the
// application. Engine is the host's side of it: it registers scenes and prefabs, presses keys and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameSeconds = 1f / 30;
        public static bool Quitting;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> doomed = new List<Object>();
        internal static HashSet<string> keysNow = new HashSet<string>(), keysNext = new HashSet<string>();
        internal static List<AsyncOperation> loads = new List<AsyncOperation>();
        internal static List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static int loaded = -1, pending = -1, frame;
        internal static double gameTime, realTime;
        static bool building;
        static List<Routine> routines = new List<Routine>();
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public bool real;
            public double until;
        }

        public static void AddScene(string name, Action build) { scenes.Add((name, build)); }
        public static void Press(string key) { keysNext.Add(key); }

        // Keeps an object and its children out of the scene, as a prefab that Instantiate clones into it.
        public static GameObject Prefab(GameObject go)
        {
            go.inScene = false;
            objects.Remove(go);
            foreach (Transform child in go.transform.children) Prefab(child.gameObject);
            return go;
        }

        internal static void Join(GameObject go) { go.inScene = true; objects.Add(go); }
        internal static List<GameObject> Live() { return objects.FindAll(g => !g.destroyed && g.activeInHierarchy); }

        internal static void Awaken(GameObject go)
        {
            if (building || !go.inScene || !go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray())
            {
                if (c.awoken) continue;
                c.awoken = true;
                Call(c, "Awake", null);
            }
            foreach (Transform child in go.transform.children.ToArray()) Awaken(child.gameObject);
        }

        static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo m))
            {
                for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
                methods[(type, name)] = m;
            }
            return m;
        }

        // Calls a message method on a component, as Unity does: public or not, with or without its argument.
        internal static bool Call(Component c, string name, object arg)
        {
            MethodInfo m = Method(c.GetType(), name);
            if (m == null) return false;
            ParameterInfo[] ps = m.GetParameters();
            if (ps.Length == 1 && arg is IConvertible && ps[0].ParameterType.IsPrimitive) arg = Convert.ChangeType(arg, ps[0].ParameterType);
            try { m.Invoke(c, ps.Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Console.WriteLine(e.InnerException); }
            return true;
        }

        internal static bool Send(GameObject go, string name, object arg)
        {
            bool received = false;
            foreach (Component c in go.components.ToArray()) received |= !c.destroyed && Call(c, name, arg);
            return received;
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
        {
            var r = new Routine { owner = owner, body = body };
            if (Advance(r)) routines.Add(r);
        }

        static bool Advance(Routine r)
        {
            try { if (!r.body.MoveNext()) return false; }
            catch (Exception e) { Console.WriteLine(e); return false; }
            r.frame = frame;
            r.real = r.body.Current is WaitForSecondsRealtime;
            r.until = r.body.Current is WaitForSeconds w ? gameTime + w.seconds
                : r.body.Current is WaitForSecondsRealtime q ? realTime + q.seconds : 0;
            return true;
        }

        static void Each(List<MonoBehaviour> behaviours, string name)
        {
            foreach (MonoBehaviour b in behaviours) if (!b.destroyed && b.started && b.isActiveAndEnabled) Call(b, name, null);
        }

        // One frame: 1/30 s of real time.
        public static void Frame()
        {
            frame++;
            realTime += FrameSeconds;
            // Every frame counts exactly 1/30 s of both game and real time, so
            // WaitForSecondsRealtime follows frames rather than the wall clock as in Unity;
            // WaitForSeconds(1) at timeScale 1, for example, resumes after 30 frames.
            Time.deltaTime = FrameSeconds * Time.timeScale;
            gameTime += Time.deltaTime;
            keysNow = keysNext;
            keysNext = new HashSet<string>();

            List<Component> all = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).ToList();
            List<MonoBehaviour> behaviours = all.OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour b in behaviours)
            {
                if (b.destroyed || b.started || !b.isActiveAndEnabled) continue;
                b.started = true;
                Call(b, "Start", null);
            }
            Each(behaviours, "Update");
            foreach (Routine r in routines.ToArray())
            {
                if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
                else if (r.frame < frame && (r.real ? realTime : gameTime) >= r.until - 1e-6 && !Advance(r)) routines.Remove(r);
            }
            Each(behaviours, "LateUpdate");
            foreach (Animator a in all.OfType<Animator>()) if (a.gameObject.activeInHierarchy) Send(a.gameObject, "OnAnimatorIK", 0);
            Camera eye = Camera.main;
            foreach (MeshRenderer m in all.OfType<MeshRenderer>())
                if (m.enabled && m.gameObject.activeInHierarchy && eye && Seen(eye.WorldToViewportPoint(m.transform.position))) Send(m.gameObject, "OnWillRenderObject", null);
            // Moves bodies by velocity alone, with none of the gravity, drag or collisions that
            // Unity's Rigidbody applies.
            foreach (Rigidbody body in all.OfType<Rigidbody>()) if (!body.destroyed) body.transform.position += body.velocity * Time.deltaTime;

            foreach (Object o in doomed.ToArray()) Kill(o);
            doomed.Clear();
            foreach (AsyncOperation op in loads.ToArray())
            {
                // Each pending load gains 0.25 per frame, so a LoadSceneAsync finishes on its
                // fourth frame and the scene is rebuilt at the end of that frame; in Unity the
                // timing follows the actual loading work.
                op.progress = Math.Min(1f, op.progress + 0.25f);
                if (op.progress < 1) continue;
                op.isDone = true;
                pending = op.index;
                loads.Remove(op);
            }
            if (pending >= 0) Load();
        }

        // What the camera renders: in front of it and inside its view.
        static bool Seen(Vector3 v) { return v.z > 0 && v.x >= 0 && v.x <= 1 && v.y >= 0 && v.y <= 1; }

        static void Kill(Object o)
        {
            o.destroyed = true;
            if (o is Component c) { c.gameObject.components.Remove(c); return; }
            var go = (GameObject)o;
            foreach (Component part in go.components) part.destroyed = true;
            foreach (Transform child in go.transform.children.ToArray()) Kill(child.gameObject);
            go.transform.p?.children.Remove(go.transform);
            objects.Remove(go);
        }

        static void Load()
        {
            foreach (GameObject go in objects.ToArray()) if (!go.destroyed && go.transform.p == null) Kill(go);
            routines.Clear();
            loads.Clear();
            loaded = pending;
            pending = -1;
            building = true;
            try { scenes[loaded].build(); }
            finally { building = false; }
            foreach (GameObject go in objects.ToArray()) if (go.transform.p == null) Awaken(go);
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForSecondsRealtime
    {
        internal float seconds;
        public WaitForSecondsRealtime(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool GetKeyDown(string key) { return Engine.keysNow.Contains(key); }
    }

    // Kept in one file so that they last between runs: PlayerPrefs.txt, or the path in PLAYERPREFS.
    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs;
        /// <summary>
        /// Prefs live in a tab-separated text file that is rewritten on every Set or Delete; Unity
        /// keeps them in platform storage and writes them on PlayerPrefs.Save or on quit.
        /// </summary>
        public static string FilePath { get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt"; } }

        static Dictionary<string, object> All
        {
            get
            {
                if (prefs != null) return prefs;
                prefs = new Dictionary<string, object>();
                if (File.Exists(FilePath))
                {
                    foreach (string line in File.ReadAllLines(FilePath))
                    {
                        string[] f = line.Split('\t');
                        if (f.Length == 3) prefs[f[0]] = f[1] == "int" ? int.Parse(f[2]) : (object)float.Parse(f[2], CultureInfo.InvariantCulture);
                    }
                }
                return prefs;
            }
        }
        static void Save()
        {
            File.WriteAllLines(FilePath, All.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "float") + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
        }

        public static int GetInt(string key) { return All.TryGetValue(key, out object v) && v is int i ? i : 0; }
        public static float GetFloat(string key) { return All.TryGetValue(key, out object v) && v is float f ? f : 0; }
        public static void SetInt(string key, int value) { All[key] = value; Save(); }
        public static void SetFloat(string key, float value) { All[key] = value; Save(); }
        public static bool HasKey(string key) { return All.ContainsKey(key); }
        public static void DeleteKey(string key) { All.Remove(key); Save(); }
        public static void DeleteAll() { All.Clear(); Save(); }
    }

    public enum SystemLanguage { English, Turkish, German, French, Spanish, Russian }

    public static class Application
    {
        public static int loadedLevel { get { return Engine.loaded; } }
        public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
        public static void Quit() { Engine.Quitting = true; }
        /// <summary>
        /// Prints the URL instead of opening it.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
        public static SystemLanguage systemLanguage
        {
            // Only the six languages of this enum are recognised, by the first word of the UI
            // culture's English name; any other falls back to English, whereas Unity reports many
            // more languages.
            get { return Enum.TryParse(CultureInfo.CurrentUICulture.EnglishName.Split(' ')[0], out SystemLanguage l) ? l : SystemLanguage.English; }
        }
    }

    public static class SystemInfo
    {
        public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20); } }
        /// <summary>
        /// Always 0 here; Unity reports the graphics card's memory in megabytes.
        /// </summary>
        public static int graphicsMemorySize { get { return 0; } }
        public static int processorCount { get { return Environment.ProcessorCount; } }
    }

    public static class QualitySettings
    {
        static int level;
        public static int GetQualityLevel() { return level; }
        public static void SetQualityLevel(int index) { level = index; }
    }

    public class AsyncOperation
    {
        internal int index;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            // Reads only <path>.txt under Resources beside the program and returns it as a
            // TextAsset, so any other T gives null; Unity loads any asset type from Resources.
            return File.Exists(file) ? new TextAsset { name = path, text = File.ReadAllText(file) } as T : null;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string name) { Engine.pending = Engine.scenes.FindIndex(s => s.name == name); }
        public static AsyncOperation LoadSceneAsync(int index)
        {
            var op = new AsyncOperation { index = index };
            if (index >= 0 && index < Engine.scenes.Count) Engine.loads.Add(op);
            else Debug("Scene with build index " + index + " couldn't be loaded");
            return op;
        }
        static void Debug(string message) { System.Console.WriteLine(message); }
    }
}
