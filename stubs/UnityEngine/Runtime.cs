// Stand-in for the Unity engine's static services: Time (driven by the engine loop), Debug (to
// standard output), Input (keys and touches set by the host), PlayerPrefs (kept in a JSON file),
// Resources (assets the host registers), Application and Screen.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    /// <summary>
    /// Time moves only when the host calls Advance with a frame's length, which is scaled by
    /// timeScale into deltaTime and time.
    /// </summary>
    public static class Time
    {
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        /// <summary>
        /// Follows the loop's unscaled time here, not the real clock as in Unity.
        /// </summary>
        public static float realtimeSinceStartup { get { return unscaledTime; } }
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }

        internal static void Advance(float dt)
        {
            unscaledDeltaTime = dt;
            deltaTime = dt * timeScale;
            time += deltaTime;
            unscaledTime += dt;
            frameCount++;
        }

        internal static void Reset() { deltaTime = unscaledDeltaTime = time = unscaledTime = 0f; timeScale = 1f; frameCount = 0; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
        public static void LogException(Exception e) { EngineHost.Report(e); }
    }

    public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32, A = 97, B = 98, D = 100, S = 115, W = 119, Mouse0 = 323 }

    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static bool touching, touchBegan;
        static Vector2 touchPos;

        public static Vector3 mousePosition { get { return touchPos; } }

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetMouseButtonDown(int button) { return button == 0 && touchBegan; }
        public static bool GetMouseButton(int button) { return button == 0 && touching; }

        /// <summary>Host: the key goes down for the next frame.</summary>
        public static void PressKey(KeyCode key) { down.Add(key); }

        /// <summary>Host: the finger touches (or moves to) a screen point.</summary>
        public static void SetTouch(Vector2 screenPosition)
        {
            if (!touching) touchBegan = true;
            touching = true;
            touchPos = screenPosition;
        }

        internal static void EndFrame()
        {
            down.Clear();
            touchBegan = false;
        }

        internal static void Reset() { down.Clear(); touching = touchBegan = false; }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static string loadedFrom;

        /// <summary>Host: the file the values are kept in.</summary>
        public static string FilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SkyForce", "PlayerPrefs.json");

        static Dictionary<string, object> Values
        {
            get
            {
                if (values == null || loadedFrom != FilePath)
                {
                    loadedFrom = FilePath;
                    values = File.Exists(FilePath) ? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(FilePath)) : new Dictionary<string, object>();
                }
                return values;
            }
        }

        /// <summary>
        /// Each set writes the whole file at once, where Unity keeps changes in memory until Save
        /// or quitting.
        /// </summary>
        static void Set(string key, object value) { Values[key] = value; Save(); }

        public static void Save()
        {
            var dir = Path.GetDirectoryName(FilePath);
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(Values));
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }
        /// <summary>
        /// A stored float is rounded to an int here, while Unity returns the default when the key
        /// holds another type.
        /// </summary>
        public static int GetInt(string key, int defaultValue = 0) { object v; return Values.TryGetValue(key, out v) && !(v is string) ? Convert.ToInt32(v) : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { object v; return Values.TryGetValue(key, out v) && v is string s ? s : defaultValue; }
    }

    public static class Resources
    {
        public static Object Load(string path) { return EngineHost.LoadResource(path); }
        public static T Load<T>(string path) where T : Object { return EngineHost.LoadResource(path) as T; }
    }

    public static class JsonUtility
    {
        /// <summary>
        /// Newtonsoft also fills properties and dictionaries, which Unity's JsonUtility leaves out.
        /// </summary>
        public static T FromJson<T>(string json) { return JsonConvert.DeserializeObject<T>(json); }
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        /// <summary>Host-set; the machine has no outside network, the local one is reachable.</summary>
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static void Quit() { EngineHost.QuitRequested = true; Debug.Log("Application.Quit"); }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
    }
}
