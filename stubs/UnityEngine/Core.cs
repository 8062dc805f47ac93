// Stand-in for the Unity engine: time, input, saved prefs, scene loading, settings and debug
// output, as the scripts use them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>0 stops FixedUpdate, delayed calls and motion; Update still runs. Slow motion
        /// stretches real time only: a step is still one fixed step of game time.</summary>
        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;

        /// <summary>The fixed step inside the physics steps; elsewhere the frame's time.</summary>
        public static float deltaTime => timeScale > 0 ? (World.inFixedStep ? fixedDeltaTime : World.frameTime) : 0;
    }

    public static class Input
    {
        public static float GetAxis(string axisName) => World.axes.TryGetValue(axisName, out var value) ? value : 0;
        public static bool GetButton(string buttonName) => World.buttons.Contains(buttonName);

        /// <summary>True only in the step in which the button went down.</summary>
        public static bool GetButtonDown(string buttonName) =>
            World.buttons.Contains(buttonName) && !World.buttonsBefore.Contains(buttonName);
    }

    /// <summary>Saved values that outlive scene loads; a missing key reads 0.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> prefs = new Dictionary<string, int>();

        public static int GetInt(string key) => prefs.TryGetValue(key, out var value) ? value : 0;
        public static void SetInt(string key, int value) => prefs[key] = value;
    }

    public static class Application
    {
        public static int targetFrameRate;

        /// <summary>At the end of the step the scene's objects go and the named scene is built.</summary>
        public static void LoadLevel(string name) => World.LoadScene(name);
    }

    public static class QualitySettings
    {
        public static int vSyncCount;
    }

    public static class Debug
    {
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end) { }
    }

    public class AsyncOperation
    {
        internal string sceneName;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Loads the scene of this build index over the next steps: progress 0.45, 0.9, then done.</summary>
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            World.loading = new AsyncOperation { sceneName = World.NameOfScene(sceneBuildIndex) };
            return World.loading;
        }
    }
}

namespace UnityStandardAssets.CrossPlatformInput
{
    /// <summary>Reads the same axes and buttons as Input.</summary>
    public static class CrossPlatformInputManager
    {
        public static float GetAxis(string name) => UnityEngine.Input.GetAxis(name);
        public static bool GetButtonDown(string name) => UnityEngine.Input.GetButtonDown(name);
    }
}
