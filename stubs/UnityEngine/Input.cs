// Engine stand-in: input, set by the host. A press or release holds its Down or Up for one frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { None, Space, L, UpArrow, DownArrow, RightArrow, LeftArrow, Joystick1Button1, Joystick1Button2 }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        internal static Vector3 mouse;
        internal static readonly bool[] buttons = new bool[3], pendingButtons = new bool[3];
        static readonly bool[] down = new bool[3], up = new bool[3];
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), pendingKeys = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static Vector3 mousePosition => mouse;
        public static Touch[] touches { get; internal set; } = new Touch[0];
        public static int touchCount => touches.Length;
        public static Vector3 acceleration { get; internal set; }
        public static bool multiTouchEnabled { get; set; }

        public static bool GetMouseButton(int button) => buttons[button];
        public static bool GetMouseButtonDown(int button) => down[button];
        public static bool GetMouseButtonUp(int button) => up[button];
        public static bool GetKey(KeyCode key) => keys.Contains(key);
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        public static bool GetKeyUp(KeyCode key) => keysUp.Contains(key);
        /// <summary>
        /// An axis name that was never set reads as 0 in this stub, while Unity throws an
        /// ArgumentException for an axis that is not set up in its input settings.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0f;
        /// <summary>
        /// Returns exactly what GetAxis returns, since no smoothing is done here; in Unity the raw
        /// and smoothed readings can differ.
        /// </summary>
        public static float GetAxisRaw(string axisName) => GetAxis(axisName);

        internal static void BeginFrame()
        {
            for (int i = 0; i < 3; i++)
            {
                down[i] = pendingButtons[i] && !buttons[i];
                up[i] = !pendingButtons[i] && buttons[i];
                buttons[i] = pendingButtons[i];
            }
            keysDown.Clear(); keysUp.Clear();
            foreach (var k in pendingKeys) if (!keys.Contains(k)) keysDown.Add(k);
            foreach (var k in keys) if (!pendingKeys.Contains(k)) keysUp.Add(k);
            keys.Clear();
            keys.UnionWith(pendingKeys);
        }

        internal static void EndFrame()
        {
            for (int i = 0; i < 3; i++) down[i] = up[i] = false;
            keysDown.Clear(); keysUp.Clear();
        }

        internal static void Reset()
        {
            mouse = Vector3.zero;
            for (int i = 0; i < 3; i++) buttons[i] = pendingButtons[i] = down[i] = up[i] = false;
            keys.Clear(); pendingKeys.Clear(); keysDown.Clear(); keysUp.Clear(); axes.Clear();
            touches = new Touch[0];
            acceleration = Vector3.zero;
        }
    }
}
