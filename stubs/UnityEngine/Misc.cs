// Stand-in for the Unity engine: input, time, logging, JSON, application, random, cursor,
// quality, screen, camera, audio and material, as plain state.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace UnityEngine
{
    public enum KeyCode { None, Space, Escape, Mouse0, Mouse1 }
    public enum CursorLockMode { None, Locked }

    public static class Input
    {
        internal static HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        internal static Dictionary<string, float> axes = new Dictionary<string, float>();

        /// <summary>Set by the host.</summary>
        public static Vector3 mousePosition;

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        /// <summary>
        /// An axis name that was never set gives 0 here; Unity throws for an axis not set up in its
        /// input manager.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0;

        internal static void Clear()
        {
            down.Clear();
            up.Clear();
            axes.Clear();
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogWarning(object message) => Console.Error.WriteLine(message);
    }

    public static class JsonUtility
    {
        public static string ToJson(object obj) => JsonConvert.SerializeObject(obj);
        public static T FromJson<T>(string json) => string.IsNullOrEmpty(json) ? default : JsonConvert.DeserializeObject<T>(json);
    }

    public static class Application
    {
        public static string dataPath => Environment.CurrentDirectory + "/Assets";
        public static void Quit() => Engine.quit = true;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Cursor
    {
        public static CursorLockMode lockState;
        public static bool visible = true;
    }

    public static class QualitySettings
    {
        public static string[] names = { "Very Low", "Low", "Medium", "High", "Very High", "Ultra" };
        public static int vSyncCount = 1;
        static int level = 5;
        public static int GetQualityLevel() => level;
        public static void SetQualityLevel(int index) => level = index;
    }

    public struct Resolution
    {
        public int width, height, refreshRate;
        public override string ToString() => $"{width} x {height} @ {refreshRate}Hz";
    }

    public static class Screen
    {
        public static Resolution[] resolutions = new[] { (1280, 720), (1920, 1080), (2560, 1440) }
            .Select(r => new Resolution { width = r.Item1, height = r.Item2, refreshRate = 60 }).ToArray();
        public static Resolution currentResolution = resolutions[1];

        /// <summary>
        /// The fullscreen argument is ignored and the refresh rate is kept; Unity applies the
        /// fullscreen setting too.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen) =>
            currentResolution = new Resolution { width = width, height = height, refreshRate = currentResolution.refreshRate };
    }

    public class Camera : Component
    {
        public float fieldOfView = 60;
        /// <summary>
        /// The first object in the scene with a Camera counts as main; Unity picks an enabled
        /// camera tagged MainCamera.
        /// </summary>
        public static Camera main => Engine.Scene().Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    }

    public class AudioSource : Component
    {
        public bool isPlaying;
        public void Play() => isPlaying = true;
    }

    public class Material : Object { }
}
