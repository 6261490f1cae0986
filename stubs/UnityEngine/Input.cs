// Stand-in for the Unity engine, not the engine itself: this frame's input, the clock, the screen
// and the cursor. The engine's driver fills Input before a frame; Engine.Frame empties it after.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { Backspace, Return, Escape, P }

    public static class Input
    {
        /// <summary>Key names as the engine's: escape, return, backspace, space, e, p, 0 to 9.</summary>
        public static readonly HashSet<string> keysDown = new HashSet<string>();
        public static readonly HashSet<string> keysHeld = new HashSet<string>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static bool leftButtonDown;
        public static Vector3 mousePosition = centre;

        static Vector3 centre => new Vector3(Screen.width / 2, Screen.height / 2, 0);

        public static bool GetKeyDown(string name) => keysDown.Contains(name);
        public static bool GetKeyDown(KeyCode key) => GetKeyDown(key.ToString().ToLowerInvariant());
        public static bool GetKey(KeyCode key) => keysHeld.Contains(key.ToString().ToLowerInvariant());
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
        public static bool GetButtonDown(string buttonName) => buttonName == "Jump" && GetKeyDown("space");
        public static bool GetMouseButtonDown(int button) => button == 0 && leftButtonDown;

        internal static void Clear()
        {
            keysDown.Clear();
            keysHeld.Clear();
            axes.Clear();
            leftButtonDown = false;
            mousePosition = centre;
        }
    }

    public static class Time
    {
        public static float deltaTime => 0.02f;
        public static float timeScale = 1f;
    }

    public static class Screen
    {
        public static int width => 800;
        public static int height => 600;
    }

    public enum CursorLockMode { None, Locked }

    public static class Cursor
    {
        public static CursorLockMode lockState;
        public static bool visible = true;
    }
}
