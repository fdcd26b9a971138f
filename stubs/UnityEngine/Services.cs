// A plain stand-in for the Unity engine: input, time, the application, random numbers and scenes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode { A, D, E, S, Space, Escape, LeftArrow, RightArrow, Alpha1, Alpha2, Alpha3, LeftShift, LeftControl }

    // Host presses and releases keys; GetKeyDown and GetKeyUp hold for the one frame after.
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);

        // The two axes of the default input settings, raw.
        public static float GetAxis(string axisName) => axisName switch
        {
            "Horizontal" => Held(KeyCode.RightArrow, KeyCode.D) - Held(KeyCode.LeftArrow, KeyCode.A),
            "Jump" => Held(KeyCode.Space),
            _ => throw new ArgumentException("Input Axis " + axisName + " is not setup"),
        };

        static float Held(params KeyCode[] keys) => keys.Any(held.Contains) ? 1 : 0;

        internal static void Press(KeyCode key)
        {
            if (held.Add(key)) down.Add(key);
        }

        internal static void Release(KeyCode key)
        {
            if (held.Remove(key)) up.Add(key);
        }

        internal static void EndFrame(bool all)
        {
            down.Clear();
            up.Clear();
            if (all) held.Clear();
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        // The length of a frame, one fixed step each.
        internal const float fixedDeltaTime = 0.02f;
        public static float deltaTime => fixedDeltaTime * timeScale;
        // Scaled time since the host's run began.
        internal static double now;
    }

    public static class Application
    {
        public static void Quit() => Host.QuitCalled = true;
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)generator.NextDouble() * (maxInclusive - minInclusive);
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        // After the frame, every object goes and the scene that Host registered under that name is built.
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) => Host.pendingScene = sceneName;

        public static Scene GetActiveScene() => new Scene { name = Host.activeScene };
    }
}
