// Stand-in for the Unity engine, not the engine itself: the frame loop, the scene switch, saved
// preferences, the log and quitting.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>The engine's own part: the loaded scene's objects and the frames that run them.</summary>
    public static class Engine
    {
        static Action[] scenes;
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static bool quit;

        /// <summary>Starts a run: scenes holds the scene builders in build order, and scene 0 loads.</summary>
        public static void Boot(Action[] buildOrder)
        {
            scenes = buildOrder;
            quit = false;
            Input.Clear();
            Load(0);
        }

        static void Load(int buildIndex)
        {
            objects.Clear();
            SceneManager.active = buildIndex;
            SceneManager.requested = -1;
            scenes[buildIndex]();
        }

        /// <summary>
        /// For every active object, in the order made: Start once before its first Update, then
        /// FixedUpdate, then Update; then LateUpdate for all. A requested scene loads at the end.
        /// </summary>
        public static void Frame()
        {
            foreach (var behaviour in Behaviours())
            {
                if (!behaviour.gameObject.activeSelf) continue;
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
                Call(behaviour, "FixedUpdate");
                Call(behaviour, "Update");
            }
            foreach (var behaviour in Behaviours())
            {
                if (behaviour.gameObject.activeSelf) Call(behaviour, "LateUpdate");
            }
            Input.Clear();
            if (SceneManager.requested >= 0) Load(SceneManager.requested);
        }

        static MonoBehaviour[] Behaviours() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();

        // Found by name, private ones too, as the engine does.
        static void Call(MonoBehaviour behaviour, string method) =>
            behaviour.GetType()
                .GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)
                ?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
    }

    /// <summary>Kept in a small text file in the working directory, one key=value a line.</summary>
    public static class PlayerPrefs
    {
        const string FileName = "playerprefs.txt";

        public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
        public static int GetInt(string key) => int.Parse(Get(key), CultureInfo.InvariantCulture);
        public static void SetFloat(string key, float value) => Set(key, value.ToString("R", CultureInfo.InvariantCulture));
        public static float GetFloat(string key) => float.Parse(Get(key), CultureInfo.InvariantCulture);
        public static bool HasKey(string key) => Read().ContainsKey(key);

        static Dictionary<string, string> Read() => !File.Exists(FileName)
            ? new Dictionary<string, string>()
            : File.ReadAllLines(FileName).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1]);

        static string Get(string key) => Read().GetValueOrDefault(key, "0");

        static void Set(string key, string value)
        {
            var all = Read();
            all[key] = value;
            File.WriteAllLines(FileName, all.Select(pair => pair.Key + "=" + pair.Value));
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static void Quit() => Engine.quit = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        internal static int active, requested = -1;

        /// <summary>The scene loads at the end of this frame.</summary>
        public static void LoadScene(int sceneBuildIndex) => requested = sceneBuildIndex;

        public static Scene GetActiveScene() => new Scene { buildIndex = active };
    }
}
