// Stand-in for the game engine's UnityEngine.Input: nothing is pressed unless a test or host says so through the
// stand-in-only members at the end (PressKey, ReleaseKey, TypeText, SetAxis, SetTouches); "down" and "up" last one frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static readonly HashSet<KeyCode> s_held = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_down = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_up = new HashSet<KeyCode>();
        static readonly HashSet<string> s_buttonsDown = new HashSet<string>();
        static readonly Dictionary<string, float> s_axes = new Dictionary<string, float>();
        static Touch[] s_touches = new Touch[0];

        /// <summary>
        /// Unity's mousePosition and acceleration are read-only, but in this stub a test or host
        /// can set both directly.
        /// </summary>
        public static Vector3 mousePosition { get; set; }

        public static Vector3 acceleration { get; set; }

        public static string inputString { get; private set; } = "";

        public static bool anyKeyDown => s_down.Count > 0;

        public static Touch[] touches => (Touch[])s_touches.Clone();

        public static int touchCount => s_touches.Length;

        public static bool GetKey(KeyCode key)
        {
            return s_held.Contains(key);
        }

        /// <summary>A key by the engine's key name ("a", "1", "space", "left ctrl", "[1]" for the keypad, "f1", ...).</summary>
        public static bool GetKey(string name)
        {
            return GetKey(KeyFromName(name));
        }

        static KeyCode KeyFromName(string name)
        {
            string n = (name ?? "").Trim().ToLowerInvariant();
            if (n.Length == 1 && n[0] >= 'a' && n[0] <= 'z')
            {
                return KeyCode.A + (n[0] - 'a');
            }
            if (n.Length == 1 && n[0] >= '0' && n[0] <= '9')
            {
                return KeyCode.Alpha0 + (n[0] - '0');
            }
            if (n.Length == 3 && n[0] == '[' && n[2] == ']' && n[1] >= '0' && n[1] <= '9')
            {
                return KeyCode.Keypad0 + (n[1] - '0');
            }
            if (n.Length >= 2 && n[0] == 'f' && int.TryParse(n.Substring(1), out int f) && f >= 1 && f <= 15)
            {
                return KeyCode.F1 + (f - 1);
            }
            switch (n)
            {
                case "space":
                    return KeyCode.Space;
                case "escape":
                    return KeyCode.Escape;
                case "return":
                    return KeyCode.Return;
                case "enter":
                    return KeyCode.KeypadEnter;
                case "tab":
                    return KeyCode.Tab;
                case "backspace":
                    return KeyCode.Backspace;
                case "delete":
                    return KeyCode.Delete;
                case "up":
                    return KeyCode.UpArrow;
                case "down":
                    return KeyCode.DownArrow;
                case "left":
                    return KeyCode.LeftArrow;
                case "right":
                    return KeyCode.RightArrow;
                case "left shift":
                    return KeyCode.LeftShift;
                case "right shift":
                    return KeyCode.RightShift;
                case "left ctrl":
                    return KeyCode.LeftControl;
                case "right ctrl":
                    return KeyCode.RightControl;
                case "left alt":
                    return KeyCode.LeftAlt;
                case "right alt":
                    return KeyCode.RightAlt;
                case "alt gr":
                    return KeyCode.AltGr;
                default:
                    throw new System.ArgumentException("Input Key named: " + name + " is unknown");
            }
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return s_down.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return s_up.Contains(key);
        }

        public static bool GetMouseButton(int button)
        {
            return GetKey(KeyCode.Mouse0 + button);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return GetKeyDown(KeyCode.Mouse0 + button);
        }

        public static bool GetMouseButtonUp(int button)
        {
            return GetKeyUp(KeyCode.Mouse0 + button);
        }

        public static float GetAxis(string axisName)
        {
            // An axis that was never set returns 0 here. Unity instead throws an ArgumentException
            // for an axis name that is not defined in its input settings.
            return s_axes.TryGetValue(axisName, out float v) ? v : 0f;
        }

        public static bool GetButtonDown(string buttonName)
        {
            // A button name that was never pressed returns false here. Unity instead throws an
            // ArgumentException for a button that is not defined in its input settings.
            return s_buttonsDown.Contains(buttonName);
        }

        // ---- Stand-in only (not engine API): the state a test or host sets ----

        public static void PressKey(KeyCode key)
        {
            if (s_held.Add(key))
            {
                s_down.Add(key);
            }
        }

        public static void ReleaseKey(KeyCode key)
        {
            if (s_held.Remove(key))
            {
                s_up.Add(key);
            }
        }

        public static void PressButton(string buttonName)
        {
            s_buttonsDown.Add(buttonName);
        }

        public static void TypeText(string text)
        {
            inputString += text;
        }

        public static void SetAxis(string axisName, float value)
        {
            s_axes[axisName] = value;
        }

        public static void SetTouches(params Touch[] touches)
        {
            s_touches = touches ?? new Touch[0];
        }

        /// <summary>Ends the one-frame "down"/"up" states and the typed text (EngineLoop calls it at the end of each frame).</summary>
        internal static void EndFrame()
        {
            s_down.Clear();
            s_up.Clear();
            s_buttonsDown.Clear();
            inputString = "";
        }

        internal static void Reset()
        {
            EndFrame();
            s_held.Clear();
            s_axes.Clear();
            s_touches = new Touch[0];
            mousePosition = default;
        }
    }
}
