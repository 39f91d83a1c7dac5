// Stand-in for Unity's Debug, Time, Application and WaitForSeconds.
using System;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    /// <summary>The host sets these each frame.</summary>
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
        public static float time;
    }

    public static class Application
    {
        public static void LoadLevel(string name) { SceneManager.LoadScene(name); }

        /// <summary>No browser here: the address is printed.</summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
    }

    /// <summary>Type only: no coroutine is started.</summary>
    public class WaitForSeconds
    {
        public WaitForSeconds(float seconds) { }
    }
}
