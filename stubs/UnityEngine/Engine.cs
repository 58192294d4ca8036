// Stand-in of the Unity engine (not the engine itself): the frame loop, scene loading, time,
// input and the engine's services, with only the members the game's scripts and its host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    // The stand-in's own members, for the host alone: frames, keys, scenes, prefabs and a reset.
    public static class Engine
    {
        public static Action<string> fillScene;
        public static bool quit;
        internal static readonly List<(GameObject go, float at)> doomed = new List<(GameObject, float)>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float at)> routines = new List<(MonoBehaviour, IEnumerator, float)>();

        public static void Press(KeyCode key) => Input.next.Add(key);

        // A prefab stands outside every scene: it is not found, updated or unloaded.
        public static GameObject Prefab(string name) => new GameObject(name) { prefab = true };

        public static List<GameObject> Roots() => GameObject.all.Where(g => g.transform.p == null && g.inScene && g.active).ToList();

        public static void Step(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            (Input.down, Input.next) = (Input.next, Input.down);
            Input.next.Clear();
            Call("Start", true);
            Call("Update");
            var due = routines.Where(r => r.at <= Time.time).ToList();
            routines.RemoveAll(due.Contains);
            due.ForEach(Advance);
            Call("LateUpdate");
            GUI.drawn.Clear();
            Call("OnGUI");
            Gizmos.drawn.Clear();
            Call("OnDrawGizmos");
            foreach (var d in doomed.Where(d => d.at <= Time.time).ToList())
            {
                doomed.Remove(d);
                Object.DestroyImmediate(d.go);
            }
            if (Application.pending != null) Load();
        }

        public static void Reset()
        {
            foreach (GameObject g in GameObject.all)
                foreach (Object o in g.components.Append<Object>(g)) o.destroyed = true;
            GameObject.all.Clear();
            doomed.Clear();
            routines.Clear();
            Input.down.Clear();
            Input.next.Clear();
            Application.pending = Application.loadedLevelName = null;
            quit = false;
            Time.time = 0;
            Time.timeScale = 1;
            Debug.lines.Clear();
            PlayerPrefs.prefs = null;
        }

        static List<MonoBehaviour> Behaviours() => GameObject.all.Where(g => g.inScene).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();

        // Start goes to the behaviours not yet started, every other message to the started ones.
        static void Call(string message, bool start = false)
        {
            foreach (MonoBehaviour b in Behaviours())
                if (!b.destroyed && b.awoken && b.gameObject.activeInHierarchy && b.started != start)
                {
                    b.started = true;
                    b.Send(message);
                }
        }

        // Runs a coroutine to its next yield; a WaitForSeconds counts in game time.
        internal static void Advance((MonoBehaviour owner, IEnumerator routine, float at) r)
        {
            if (!r.owner.destroyed && r.routine.MoveNext())
                routines.Add((r.owner, r.routine, Time.time + (r.routine.Current is WaitForSeconds w ? w.seconds : 0)));
        }

        static void Load()
        {
            string name = Application.pending;
            Application.pending = null;
            foreach (GameObject g in GameObject.all.Where(g => g.transform.p == null && g.inScene && !g.kept).ToList()) g.Kill();
            bool first = Application.loadedLevelName == null;
            Application.loadedLevelName = name;
            fillScene(name);
            // The engine sends the level's build index; the stand-in has no build list and sends 0.
            if (!first)
                foreach (MonoBehaviour b in Behaviours())
                    if (b.awoken && b.gameObject.activeInHierarchy) b.Send("OnLevelWasLoaded", 0);
        }
    }

    public static class Time
    {
        public static float deltaTime, time, timeScale = 1;
    }

    public enum KeyCode { Escape, H, U, Z }

    public static class Input
    {
        internal static HashSet<KeyCode> down = new HashSet<KeyCode>(), next = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    }

    public static class Application
    {
        public static string loadedLevelName;
        internal static string pending;

        public static void LoadLevel(string name) => pending = name;
        public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);

        public static void Quit()
        {
            Debug.Log("Quit");
            Engine.quit = true;
        }
    }

    public static class Debug
    {
        // The stand-in's own: what the console shows.
        public static readonly List<string> lines = new List<string>();

        // A line that repeats the one before is skipped, as the console's Collapse does.
        public static void Log(object message)
        {
            string line = message?.ToString();
            if (lines.Count > 0 && lines[^1] == line) return;
            lines.Add(line);
            Console.WriteLine(line);
        }
    }

    // Kept in a file so that progress survives a restart.
    public static class PlayerPrefs
    {
        public static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Game", "PlayerPrefs.txt");
        internal static Dictionary<string, string> prefs;

        static Dictionary<string, string> Prefs => prefs ??= File.Exists(path)
            ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        public static int GetInt(string key, int defaultValue = 0) => Prefs.TryGetValue(key, out string v) ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => Prefs.TryGetValue(key, out string v) ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
        public static void SetInt(string key, int value) => Prefs[key] = value.ToString(CultureInfo.InvariantCulture);
        public static void SetFloat(string key, float value) => Prefs[key] = value.ToString(CultureInfo.InvariantCulture);

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllLines(path, Prefs.Select(p => p.Key + "=" + p.Value));
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
    }

    public static class Physics
    {
        // The stand-in world's only collider is flat ground at y = 0.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
        {
            float distance = direction.y < 0 ? origin.y / -direction.y : -1;
            hit = new RaycastHit { point = origin + direction * distance };
            return distance >= 0 && distance <= maxDistance;
        }
    }

    // GUI and Gizmos keep what the last frame drew, so that a host can print it.
    public static class GUI
    {
        public static readonly List<string> drawn = new List<string>();
        public static void DrawTexture(Rect position, Texture2D image) => drawn.Add("texture " + image?.name + " at " + position);
    }

    public static class Gizmos
    {
        public static Color color;
        public static readonly List<string> drawn = new List<string>();
        public static void DrawLine(Vector3 from, Vector3 to) => drawn.Add("line " + from + " to " + to);
        public static void DrawWireSphere(Vector3 center, float radius) => drawn.Add("wire sphere " + center + " radius " + radius);
    }
}
