// Stand-in for Unity's static services: Time, Input (fed by the host), Application, Screen, Debug, SceneManager.
using System;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
        internal const float fixedDeltaTime = 0.02f;
        internal static double now, fixedAccumulator;
    }

    public enum KeyCode { Escape = 27, Menu = 319 }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Host.keysDown.Contains(key); }
        public static bool GetMouseButtonDown(int button) { return button == 0 && Host.mouseDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && Host.mouseUp; }
        public static Vector3 mousePosition { get { return Host.mousePosition; } }
    }

    public enum SystemLanguage { English = 10, Japanese = 22, Korean = 23 }

    public static class Application
    {
        public static int targetFrameRate = -1;
        public static SystemLanguage systemLanguage = SystemLanguage.English;
        /// <summary>
        /// Only prints a line here; Unity closes the player.
        /// </summary>
        public static void Quit() { Host.Output?.Invoke("[quit]"); }
    }

    public static class Screen
    {
        /// <summary>
        /// Ignores its arguments; Unity changes the resolution and fullscreen mode.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen) { }
    }

    public static class Debug
    {
        public static void Log(object message) { Host.Output?.Invoke(message == null ? "Null" : message.ToString()); }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Unity loads at the end of the frame; an unknown name fails at once.
        public static void LoadScene(string sceneName)
        {
            if (!Host.IsRegistered(sceneName)) throw new InvalidOperationException("Scene '" + sceneName + "' is not registered");
            Host.pendingScene = sceneName;
        }
    }
}
