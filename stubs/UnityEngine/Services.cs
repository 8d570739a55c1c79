// Stand-in for Unity's static services (Time, PlayerPrefs in memory, Input, Screen, Application,
// SceneManager, Debug, Resources, WWW, AudioListener, Random, Mathf). Not Unity's code: written
// from what the scripts call; the host side (Engine) sets input and screen.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float time, deltaTime, timeScale = 1;
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static T Get<T>(string key, T defaultValue) { return values.TryGetValue(key, out object v) && v is T t ? t : defaultValue; }
        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void Save() { }
    }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        internal static bool mouseDown;
        public static Vector3 mousePosition;
        public static Touch[] touches = new Touch[0];
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
    }

    public static class Screen
    {
        public static int width = 1920, height = 1080;
        public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
    }

    public static class Application
    {
        /// <summary>The last URL opened: the stand-in opens no browser.</summary>
        public static string lastURL;
        public static void OpenURL(string url) { lastURL = url; }
        public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
        /// <summary>
        /// Indexes count scenes in the order they were first loaded, and an index past those loads
        /// a scene named Scene plus the index; Unity reads indexes from the build settings and
        /// fails for one not listed there.
        /// </summary>
        public static void LoadLevel(int index) { LoadLevel(index < Engine.scenes.Count ? Engine.scenes[index] : "Scene" + index); }
        public static int loadedLevel { get { return SceneManagement.SceneManager.GetActiveScene().buildIndex; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
    }

    public static class Resources
    {
        /// <summary>The game's art is not here: a blank placeholder named after the path.</summary>
        public static T Load<T>(string path) where T : Object, new()
        {
            return new T { name = path.Substring(path.LastIndexOf('/') + 1) };
        }
    }

    public static class WWW
    {
        public static string EscapeURL(string s) { return System.Net.WebUtility.UrlEncode(s); }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class Random
    {
        static System.Random source = new System.Random(1);
        /// <summary>
        /// A seed feeds System.Random, so the same seed gives other numbers than Unity's generator
        /// does.
        /// </summary>
        public static void InitState(int seed) { source = new System.Random(seed); }
        public static int Range(int min, int max) { return max > min ? source.Next(min, max) : min; }
        public static float Range(float min, float max) { return min + (float)source.NextDouble() * (max - min); }
    }

    public static class Mathf
    {
        public const float Deg2Rad = (float)(Math.PI / 180), Rad2Deg = (float)(180 / Math.PI);
        public static float Sin(float f) { return (float)Math.Sin(f); }
        public static float Cos(float f) { return (float)Math.Cos(f); }
        public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
        public static float Clamp01(float f) { return f < 0 ? 0 : f > 1 ? 1 : f; }
        public static int RoundToInt(float f) { return (int)Math.Round(f); }
        public static int Min(int a, int b) { return Math.Min(a, b); }
        public static float Min(float a, float b) { return Math.Min(a, b); }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        internal static string active = "";
        /// <summary>The named scene becomes active at the end of the frame; its objects are the host's to add.</summary>
        public static void LoadScene(string sceneName) { Engine.pendingScene = sceneName; }
        /// <summary>
        /// buildIndex is the scene's position in load order, or -1 before any load; in Unity it is
        /// the scene's index in the build settings.
        /// </summary>
        public static Scene GetActiveScene() { return new Scene { name = active, buildIndex = Engine.scenes.IndexOf(active) }; }
    }
}
