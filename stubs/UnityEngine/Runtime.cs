// Stand-in for the Unity engine's runtime services: Application, Input, Debug, PlayerPrefs (kept in
// memory), Random and SceneManager.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum SystemLanguage
    {
        English,
        Russian,
        Ukrainian
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Application
    {
        /// <summary>
        /// The device language that the host was started with.
        /// </summary>
        public static SystemLanguage systemLanguage { get; set; }

        public static void OpenURL(string url)
        {
            Engine.Say("url", url);
        }

        public static void Quit()
        {
            Engine.Say("quit", "the app quits");
            // Nothing stops here, unlike a built Unity player, which ends; frames keep running as
            // long as Frame is called.
            Engine.quit = true;
        }
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.keysDown.Contains(key);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.Say("log", message);
        }

        public static void LogError(object message)
        {
            Engine.Say("error", message);
        }
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static string GetString(string key)
        {
            return values.TryGetValue(key, out object value) && value is string s ? s : "";
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out object value) && value is int i ? i : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        public static float Range(float min, float max)
        {
            // max itself is never returned, unlike Unity's float Range, which includes it.
            return min + (float)random.NextDouble() * (max - min);
        }

        /// <summary>
        /// The upper bound is excluded.
        /// </summary>
        public static int Range(int min, int max)
        {
            return max > min ? random.Next(min, max) : min;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The switch happens at the end of the frame.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Engine.pendingScene = sceneName;
        }
    }
}
