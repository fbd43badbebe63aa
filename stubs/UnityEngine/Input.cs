// Stand-in for Unity's input (UnityEngine): Input, KeyCode, touches, gyro, compass, location and Handheld, all fed by a host or test through stand-in setters (SetKey, SetMouseButton, SetAxis, SetButton, SetTouches, settable fields).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
        Exclaim = 33, DoubleQuote = 34, Hash = 35, Dollar = 36, Percent = 37, Ampersand = 38, Quote = 39, LeftParen = 40, RightParen = 41,
        Asterisk = 42, Plus = 43, Comma = 44, Minus = 45, Period = 46, Slash = 47,
        Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52, Alpha5 = 53, Alpha6 = 54, Alpha7 = 55, Alpha8 = 56, Alpha9 = 57,
        Colon = 58, Semicolon = 59, Less = 60, Equals = 61, Greater = 62, Question = 63, At = 64,
        LeftBracket = 91, Backslash = 92, RightBracket = 93, Caret = 94, Underscore = 95, BackQuote = 96,
        A = 97, B = 98, C = 99, D = 100, E = 101, F = 102, G = 103, H = 104, I = 105, J = 106, K = 107, L = 108, M = 109,
        N = 110, O = 111, P = 112, Q = 113, R = 114, S = 115, T = 116, U = 117, V = 118, W = 119, X = 120, Y = 121, Z = 122,
        LeftCurlyBracket = 123, Pipe = 124, RightCurlyBracket = 125, Tilde = 126, Delete = 127,
        Keypad0 = 256, Keypad1 = 257, Keypad2 = 258, Keypad3 = 259, Keypad4 = 260, Keypad5 = 261, Keypad6 = 262, Keypad7 = 263, Keypad8 = 264, Keypad9 = 265,
        KeypadPeriod = 266, KeypadDivide = 267, KeypadMultiply = 268, KeypadMinus = 269, KeypadPlus = 270, KeypadEnter = 271, KeypadEquals = 272,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Insert = 277, Home = 278, End = 279, PageUp = 280, PageDown = 281,
        F1 = 282, F2 = 283, F3 = 284, F4 = 285, F5 = 286, F6 = 287, F7 = 288, F8 = 289, F9 = 290, F10 = 291, F11 = 292, F12 = 293, F13 = 294, F14 = 295, F15 = 296,
        Numlock = 300, CapsLock = 301, ScrollLock = 302, RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306, RightAlt = 307, LeftAlt = 308,
        RightCommand = 309, RightApple = 309, LeftCommand = 310, LeftApple = 310, LeftWindows = 311, RightWindows = 312, AltGr = 313,
        Help = 315, Print = 316, SysReq = 317, Break = 318, Menu = 319,
        Mouse0 = 323, Mouse1 = 324, Mouse2 = 325, Mouse3 = 326, Mouse4 = 327, Mouse5 = 328, Mouse6 = 329,
        JoystickButton0 = 330, JoystickButton1 = 331, JoystickButton2 = 332, JoystickButton3 = 333, JoystickButton4 = 334, JoystickButton5 = 335, JoystickButton6 = 336,
        JoystickButton7 = 337, JoystickButton8 = 338, JoystickButton9 = 339, JoystickButton10 = 340, JoystickButton11 = 341, JoystickButton12 = 342, JoystickButton13 = 343,
        JoystickButton14 = 344, JoystickButton15 = 345, JoystickButton16 = 346, JoystickButton17 = 347, JoystickButton18 = 348, JoystickButton19 = 349
    }
    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }
    public enum DeviceOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, FaceUp = 5, FaceDown = 6 }
    public enum LocationServiceStatus { Stopped = 0, Initializing = 1, Running = 2, Failed = 3 }

    public struct Touch
    {
        public TouchPhase phase;
    }

    /// <summary>Gyroscope readings; a host or test sets the fields.</summary>
    public class Gyroscope
    {
        public bool enabled;
        public Quaternion attitude = Quaternion.identity;
        public Vector3 rotationRate;
    }

    public struct LocationInfo
    {
        public float latitude, longitude;
    }

    /// <summary>Location service: Start runs it at once when the user allows it; a host or test sets lastData.</summary>
    public class LocationService
    {
        /// <summary>
        /// A settable field here that starts as true; in Unity isEnabledByUser is read-only and
        /// reflects the device's location setting.
        /// </summary>
        public bool isEnabledByUser = true;
        public LocationServiceStatus status = LocationServiceStatus.Stopped;
        public LocationInfo lastData;
        public void Start() { Start(10f, 10f); }
        public void Start(float desiredAccuracyInMeters, float updateDistanceInMeters) { status = isEnabledByUser ? LocationServiceStatus.Running : LocationServiceStatus.Failed; }
    }

    /// <summary>Keys, buttons and axes as a player would give them. Down/Up last for the frame of the press/release; set values stay until set again.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static readonly HashSet<string> buttonsHeld = new HashSet<string>(), buttonsDown = new HashSet<string>(), buttonsUp = new HashSet<string>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static Touch[] touchList = new Touch[0];
        static Gyroscope gyroValue = new Gyroscope();
        static LocationService locationValue = new LocationService();

        public static Vector3 mousePosition;
        public static Vector2 mouseScrollDelta;
        public static Vector3 acceleration;
        public static bool touchSupported, multiTouchEnabled = true, mousePresent = true, compensateSensors = true, simulateMouseWithTouches = true;
        public static DeviceOrientation deviceOrientation;
        public static string inputString = "";
        public static Gyroscope gyro { get { return gyroValue; } }
        public static LocationService location { get { return locationValue; } }

        // ---- stand-in setters (not Unity API) ----
        /// <summary>Presses (GetKeyDown this frame, GetKey until released) or releases (GetKeyUp this frame) a key.</summary>
        public static void SetKey(KeyCode key, bool isDown)
        {
            if (isDown)
            {
                if (!held.Add(key)) return;
                down.Add(key);
                // Characters come from the key code alone, so KeyCode.A adds a lowercase 'a'
                // whatever the shift state, and keypad digits add nothing; Unity's inputString
                // holds the text actually typed, with keyboard layout and modifiers applied.
                if ((int)key >= 32 && (int)key < 127) inputString += (char)key;
                else if (key == KeyCode.Return || key == KeyCode.KeypadEnter) inputString += "\n";
                else if (key == KeyCode.Backspace) inputString += "\b";
            }
            else if (held.Remove(key)) up.Add(key);
        }
        public static void SetMouseButton(int button, bool isDown) { SetKey(MouseKey(button), isDown); }
        public static void SetTouches(params Touch[] touches) { touchList = touches ?? new Touch[0]; }

        // ---- Unity API ----
        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
        public static bool GetMouseButton(int button) { return held.Contains(MouseKey(button)); }
        public static bool GetMouseButtonDown(int button) { return down.Contains(MouseKey(button)); }
        public static bool GetMouseButtonUp(int button) { return up.Contains(MouseKey(button)); }

        /// <summary>A value set with SetAxis, else Horizontal/Vertical from the arrow and WASD keys, Mouse ScrollWheel from mouseScrollDelta, otherwise 0.</summary>
        public static float GetAxis(string axisName)
        {
            if (axes.TryGetValue(axisName, out var v)) return v;
            switch (axisName)
            {
                // Unity's default Horizontal and Vertical axes ease toward their target through
                // the Input Manager's gravity and sensitivity; here the value comes from the keys
                // held right now and jumps straight to -1, 0 or 1, with both directions held
                // giving 0.
                case "Horizontal": return KeyAxis(KeyCode.RightArrow, KeyCode.D, KeyCode.LeftArrow, KeyCode.A);
                case "Vertical": return KeyAxis(KeyCode.UpArrow, KeyCode.W, KeyCode.DownArrow, KeyCode.S);
                case "Mouse ScrollWheel": return mouseScrollDelta.y;
                // An unknown axis name gives 0 here; Unity throws an ArgumentException for an axis
                // that is not set up in the Input Manager.
                default: return 0f;
            }
        }
        public static void ResetInputAxes() { axes.Clear(); held.Clear(); down.Clear(); up.Clear(); buttonsHeld.Clear(); buttonsDown.Clear(); buttonsUp.Clear(); }

        public static Touch[] touches { get { return (Touch[])touchList.Clone(); } }

        static float KeyAxis(KeyCode pos1, KeyCode pos2, KeyCode neg1, KeyCode neg2)
        {
            return (held.Contains(pos1) || held.Contains(pos2) ? 1f : 0f) - (held.Contains(neg1) || held.Contains(neg2) ? 1f : 0f);
        }
        static KeyCode MouseKey(int button)
        {
            if (button < 0 || button > 6) throw new ArgumentException("Invalid mouse button index.");
            return KeyCode.Mouse0 + button;
        }

        internal static void EndFrame()
        {
            down.Clear(); up.Clear(); buttonsDown.Clear(); buttonsUp.Clear();
            inputString = "";
        }
        internal static void ResetAll()
        {
            ResetInputAxes();
            touchList = new Touch[0];
            gyroValue = new Gyroscope(); locationValue = new LocationService();
            mousePosition = Vector3.zero; mouseScrollDelta = Vector2.zero; acceleration = Vector3.zero;
            deviceOrientation = DeviceOrientation.Unknown; inputString = "";
            touchSupported = false; multiTouchEnabled = true; mousePresent = true; compensateSensors = true; simulateMouseWithTouches = true;
        }
    }

    /// <summary>Handheld device features; Vibrate is counted in vibrateCount (stand-in only).</summary>
    public static class Handheld
    {
        public static int vibrateCount { get; internal set; }
    }

    public static partial class EngineLoop
    {
        static partial void InputEndFrame() { Input.EndFrame(); }
        /// <summary>Clears all input; the physics stand-in's settings and contacts are cleared here too, as Reset has no other hook for them.</summary>
        static partial void ResetInput() { Input.ResetAll(); Handheld.vibrateCount = 0; Physics.ResetState(); }
    }
}
