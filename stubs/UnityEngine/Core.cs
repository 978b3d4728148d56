// Stand-in for the Unity engine's static services: Time, Input, PlayerPrefs, Cursor, Screen,
// QualitySettings, Application, Debug, Gizmos and RenderSettings. Plain holders, fed by StandIn.Host.
using System;
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        internal static void Reset() { deltaTime = 0f; time = 0f; unscaledTime = 0f; timeScale = 1f; fixedDeltaTime = 0.02f; }
    }

    public static class Input
    {
        internal static HashSet<string> held = new HashSet<string>(), pendingDown = new HashSet<string>(), pendingUp = new HashSet<string>();
        static HashSet<string> down = new HashSet<string>(), up = new HashSet<string>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector3 mousePosition { get; internal set; }

        /// <summary>
        /// Any name works here, and a button never pressed reads false. Unity throws for a button
        /// not set up in its Input Manager.
        /// </summary>
        public static bool GetButtonDown(string buttonName) => down.Contains(buttonName);
        public static bool GetButton(string buttonName) => held.Contains(buttonName);
        public static bool GetButtonUp(string buttonName) => up.Contains(buttonName);
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0f;
        /// <summary>
        /// Unity's GetAxisRaw skips the smoothing that GetAxis applies to keys. Here both give back
        /// the value set with Host.SetAxis unchanged.
        /// </summary>
        public static float GetAxisRaw(string axisName) => GetAxis(axisName);

        internal static void BeginFrame()
        {
            (down, pendingDown) = (pendingDown, down);
            (up, pendingUp) = (pendingUp, up);
        }
        internal static void EndFrame() { down.Clear(); up.Clear(); }
        internal static void Reset()
        {
            held.Clear(); pendingDown.Clear(); pendingUp.Clear(); down.Clear(); up.Clear(); axes.Clear();
            mousePosition = Vector3.zero;
        }
    }

    /// <summary>A typed store: a key read as another type than it was stored gives the default.</summary>
    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept in memory only and emptied by Host.Reset, so unlike Unity's PlayerPrefs nothing
        /// here outlasts the process.
        /// </summary>
        static readonly Dictionary<string, object> store = new Dictionary<string, object>();
        public static bool HasKey(string key) => store.ContainsKey(key);
        public static void DeleteKey(string key) => store.Remove(key);
        public static void DeleteAll() => store.Clear();
        public static void SetInt(string key, int value) => store[key] = value;
        public static void SetFloat(string key, float value) => store[key] = value;
        public static void SetString(string key, string value) => store[key] = value;
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => store.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key) => GetFloat(key, 0f);
        public static float GetFloat(string key, float defaultValue) => store.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => store.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
    }

    public enum CursorLockMode { None, Locked, Confined }

    public static class Cursor
    {
        public static CursorLockMode lockState { get; set; }
        public static bool visible { get; set; } = true;
    }

    public struct Resolution
    {
        public int width, height;
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;
        public static bool fullScreen { get; set; } = true;
        public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; fullScreen = fullscreen; }
    }

    public static class QualitySettings
    {
        public static int antiAliasing { get; set; }
        static int level;
        public static int GetQualityLevel() => level;
        public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) => level = index;
    }

    public static class Application
    {
        /// <summary>
        /// Unity ends the player here; this only records the call, and the code after it goes on
        /// running.
        /// </summary>
        public static void Quit() => Host.QuitCalled = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogException(Exception exception)
        {
            Host.Exceptions.Add(exception);
            Console.Error.WriteLine(exception);
        }
        public static void DrawLine(Vector3 start, Vector3 end) { }
    }

    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    public static class RenderSettings
    {
        public static Material skybox { get; set; }
    }
}
