// Stands in for the Unity engine: time, input, saved preferences, resources, the application, and the
// components that keep only state here (no renderer, no sound device).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now;
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
        public static float time => (float)now;
    }

    /// <summary>
    /// Only these ten keys exist here; Unity's KeyCode has many more.
    /// </summary>
    public enum KeyCode { A, D, J, K, L, S, W, Space, LeftArrow, RightArrow }

    /// <summary>Fed by StandIn.Press and Release: Down and Up are true in the one frame after the change.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>(),
            pressed = new HashSet<KeyCode>(), released = new HashSet<KeyCode>();

        internal static void Change(KeyCode key, bool press)
        {
            if (press ? held.Add(key) : held.Remove(key)) (press ? pressed : released).Add(key);
        }

        internal static void NextFrame()
        {
            down.Clear();
            down.UnionWith(pressed);
            pressed.Clear();
            up.Clear();
            up.UnionWith(released);
            released.Clear();
        }

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
    }

    /// <summary>Kept in one plain text file, PlayerPrefs.txt in the working directory or the file that the
    /// variable STANDIN_PLAYERPREFS names: read at first use, written on each change.</summary>
    public static class PlayerPrefs
    {
        static string path;
        static Dictionary<string, object> values;

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                path = Environment.GetEnvironmentVariable("STANDIN_PLAYERPREFS") ?? "PlayerPrefs.txt";
                values = new Dictionary<string, object>();
                foreach (string[] line in File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('\t', 3)) : new string[0][])
                    values[line[1]] = line[0] == "int" ? int.Parse(line[2], CultureInfo.InvariantCulture) : line[2];
                return values;
            }
        }

        static void Save(string key, object value)
        {
            if (key != null) Values[key] = value;
            File.WriteAllLines(path, Values.Select(pair => (pair.Value is int ? "int\t" : "string\t") + pair.Key + "\t" + Convert.ToString(pair.Value, CultureInfo.InvariantCulture)));
        }

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out object value) && value is int i ? i : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out object value) && value is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => Save(key, value);
        public static void SetString(string key, string value) => Save(key, value);

        public static void DeleteAll()
        {
            Values.Clear();
            Save(null, null);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 640, unlike Unity, which reports the real screen size.
        /// </summary>
        public static int width => 1280;
        public static int height => 640;
    }

    public static class Application
    {
        public static event Action quitting;
        /// <summary>
        /// Here this only raises quitting; Unity's Quit also closes the player.
        /// </summary>
        public static void Quit() => quitting?.Invoke();
        /// <summary>Opens nothing: writes "open URL" to standard output.</summary>
        public static void OpenURL(string url) => Console.WriteLine("open " + url);
    }

    public static class Debug
    {
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    /// <summary>The prefab assets that StandIn.AddResource registered.</summary>
    public static class Resources
    {
        public static Object Load(string path) => StandIn.resources.TryGetValue(path, out GameObject prefab) ? prefab : null;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera");
    }

    public class SpriteRenderer : Component
    {
        public bool flipX;
    }

    public class LineRenderer : Component
    {
        public Vector3[] positions = new Vector3[2];
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
        public Vector3 GetPosition(int index) => positions[index];
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) => this.name = name;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        /// <summary>
        /// Does nothing in this stub, unlike Unity, which plays the clip at that point.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
    }

    public class Animator : Behaviour
    {
        [NonSerialized] readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        internal List<(string parameter, float time, string method)> events = new List<(string, float, string)>();

        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;

        public void SetBool(string name, bool value)
        {
            bool was = GetBool(name);
            bools[name] = value;
            if (value && !was) Play(name);
        }

        public void SetTrigger(string name) => Play(name);

        /// <summary>Sends the events of the clip that the parameter starts, each at its time.</summary>
        void Play(string parameter)
        {
            foreach (var e in events.Where(e => e.parameter == parameter))
                StandIn.AddTimer(this, e.time, 0, () => gameObject.SendMessage(e.method));
        }

        internal override void OnWake() => Play(null);
    }
}
