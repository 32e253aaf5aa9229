// Stand-in for the Unity engine: saved settings, time, keys, logging and the application's
// scene loading, all kept in memory.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum KeyCode { A, J, Escape }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out var value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void Save()
        {
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public static class Application
    {
        /// <summary>
        /// Set by Quit, so that the host ends.
        /// </summary>
        public static bool isQuitting;

        public static int loadedLevel { get { return SceneManager.loadedLevel; } }

        public static void LoadLevel(int index)
        {
            SceneManager.LoadScene(index);
        }

        public static void LoadLevelAsync(int index)
        {
            SceneManager.LoadScene(index);
        }

        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL " + url);
        }

        public static void Quit()
        {
            isQuitting = true;
        }
    }

    /// <summary>
    /// deltaTime and time are scaled by timeScale.
    /// </summary>
    public static class Time
    {
        public static float timeScale = 1, deltaTime, time;
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return up.Contains(key);
        }

        /// <summary>
        /// The host presses and releases keys; each reads for the next frame only.
        /// </summary>
        public static void Press(KeyCode key)
        {
            down.Add(key);
        }

        public static void Release(KeyCode key)
        {
            up.Add(key);
        }

        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Mathf
    {
        public static int FloorToInt(float f)
        {
            return (int)Math.Floor(f);
        }
    }
}
