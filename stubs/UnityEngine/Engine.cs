// A stand-in for the Unity engine, which doesn't run here: time, saved settings, input, the
// application, and the components that the game's scripts use.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        // The frame's seconds times timeScale.
        public static float deltaTime { get; internal set; }
        // Game time: the sum of the frames' deltaTime.
        internal static float time;
    }

    // Kept in memory for the life of the process; an unset key reads 0.
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key) { return values.TryGetValue(key, out int value) ? value : 0; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        // The keys that the host holds down.
        public static HashSet<KeyCode> held = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        // Set by Quit; the host's loop ends on it.
        public static bool hasQuit;

        public static void LoadLevel(int index) { SceneManagement.SceneManager.pendingLoad = index; }
        public static void Quit() { hasQuit = true; }
        // There is no browser.
        public static void OpenURL(string url) { Console.WriteLine("Open URL: " + url); }
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public class AsyncOperation
    {
        public bool allowSceneActivation = true;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
        internal int sceneBuildIndex;
    }

    public class AudioSource : Component
    {
        public float volume = 1;
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Camera : Component
    {
        public float fieldOfView = 60;
    }

    public class MeshRenderer : Component
    {
        public bool enabled = true;
    }

    public class Collider : Component
    {
    }

    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    public class HideInInspectorAttribute : Attribute
    {
    }
}
