// A stand-in for the Unity engine (not Unity's code): keys, mouse, axes and touches, fed by the host from an input script.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Replays a planned input script: the Plan methods queue actions by frame, and BeginFrame
    /// clears last frame's down and up flags, releases keys, buttons and touches whose end frame
    /// has come, then runs the actions planned for Host.frame, so a one-frame press at frame 5
    /// reads as down at 5 and up at 6.
    /// </summary>
    public enum KeyCode
    {
        /// <summary>
        /// Members count up from None = 0 in this order, unlike Unity, where most keys carry fixed
        /// codes such as A = 97, so casts to int differ.
        /// </summary>
        None,
        A,
        Alpha0,
        Alpha1,
        Alpha2,
        Alpha3,
        Alpha4,
        Alpha5,
        Alpha6,
        Alpha7,
        Alpha8,
        Alpha9,
        AltGr,
        Ampersand,
        Asterisk,
        At,
        B,
        BackQuote,
        Backslash,
        Backspace,
        Break,
        C,
        CapsLock,
        Caret,
        Clear,
        Colon,
        Comma,
        D,
        Delete,
        Dollar,
        DoubleQuote,
        DownArrow,
        E,
        Equals,
        Escape,
        Exclaim,
        F,
        G,
        Greater,
        H,
        Hash,
        I,
        J,
        K,
        Keypad0,
        Keypad1,
        Keypad2,
        Keypad3,
        Keypad4,
        Keypad5,
        Keypad6,
        Keypad7,
        Keypad8,
        Keypad9,
        KeypadDivide,
        KeypadEnter,
        KeypadEquals,
        KeypadMinus,
        KeypadMultiply,
        KeypadPeriod,
        KeypadPlus,
        L,
        LeftAlt,
        LeftArrow,
        LeftBracket,
        LeftCommand,
        LeftControl,
        LeftParen,
        LeftShift,
        Less,
        M,
        Minus,
        N,
        O,
        P,
        Period,
        Plus,
        Q,
        Question,
        Quote,
        R,
        Return,
        RightAlt,
        RightArrow,
        RightBracket,
        RightCommand,
        RightControl,
        RightParen,
        RightShift,
        S,
        Semicolon,
        Slash,
        Space,
        T,
        Tab,
        U,
        Underscore,
        UpArrow,
        V,
        W,
        X,
        Y,
        Z,
        Joystick1Button0,
        Joystick1Button1,
        Joystick1Button2,
        Joystick1Button3,
        Joystick1Button4,
        Joystick1Button5,
        Joystick1Button6,
        Joystick1Button7,
        Joystick1Button8,
        Joystick1Button9,
        Joystick1Button10,
        Joystick1Button11,
        Joystick1Button12,
        Joystick1Button13,
        Joystick1Button14,
        Joystick1Button15,
        Joystick1Button16,
        Joystick1Button17,
        Joystick1Button18,
        Joystick1Button19,
        Joystick2Button0,
        Joystick2Button1,
        Joystick2Button2,
        Joystick2Button3,
        Joystick2Button4,
        Joystick2Button5,
        Joystick2Button6,
        Joystick2Button7,
        Joystick2Button8,
        Joystick2Button9,
        Joystick2Button10,
        Joystick2Button11,
        Joystick2Button12,
        Joystick2Button13,
        Joystick2Button14,
        Joystick2Button15,
        Joystick2Button16,
        Joystick2Button17,
        Joystick2Button18,
        Joystick2Button19
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        // 入力スクリプトの予定: frame -> 押す/離すキー、マウス、軸、タッチ
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static readonly Dictionary<KeyCode, int> releaseAt = new Dictionary<KeyCode, int>();
        static readonly bool[] mouse = new bool[3], mouseDown = new bool[3], mouseUp = new bool[3];
        static readonly int[] mouseRelease = { -1, -1, -1 };
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly List<(Vector2 p, int until)> touchList = new List<(Vector2, int)>();
        static readonly List<(int frame, Action act)> plan = new List<(int, Action)>();
        static Vector3 mousePos;

        internal static void Reset()
        {
            held.Clear(); down.Clear(); up.Clear(); releaseAt.Clear(); axes.Clear(); touchList.Clear(); plan.Clear();
            for (int i = 0; i < 3; i++) { mouse[i] = mouseDown[i] = mouseUp[i] = false; mouseRelease[i] = -1; }
            mousePos = new Vector3(0, 0, 0);
        }

        /// <summary>Holds a key from that frame for the given number of frames (1 = a press).</summary>
        public static void PlanKey(int frame, KeyCode k, int frames) { plan.Add((frame, () => { down.Add(k); held.Add(k); releaseAt[k] = frame + Math.Max(1, frames); })); }
        /// <summary>A mouse button held at screen pixel (x, y), origin bottom-left.</summary>
        public static void PlanMouse(int frame, int button, float x, float y, int frames)
        {
            plan.Add((frame, () => { mousePos = new Vector3(x, y, 0); mouse[button] = mouseDown[button] = true; mouseRelease[button] = frame + Math.Max(1, frames); }));
        }
        public static void PlanTouch(int frame, float x, float y, int frames)
        {
            plan.Add((frame, () => touchList.Add((new Vector2(x, y), frame + Math.Max(1, frames)))));
            PlanMouse(frame, 0, x, y, frames);
        }
        public static void PlanAxis(int frame, string name, float v) { plan.Add((frame, () => axes[name] = v)); }
        public static void PlanAction(int frame, Action a) { plan.Add((frame, a)); }

        internal static void BeginFrame()
        {
            int f = Host.frame;
            down.Clear(); up.Clear();
            for (int i = 0; i < 3; i++) { mouseDown[i] = mouseUp[i] = false; if (mouse[i] && mouseRelease[i] <= f) { mouse[i] = false; mouseUp[i] = true; } }
            foreach (KeyValuePair<KeyCode, int> r in new List<KeyValuePair<KeyCode, int>>(releaseAt))
                if (r.Value <= f) { held.Remove(r.Key); up.Add(r.Key); releaseAt.Remove(r.Key); }
            touchList.RemoveAll(t => t.until <= f);
            foreach ((int frame, Action act) in plan.ToArray()) if (frame == f) act();
        }

        public static bool GetKey(KeyCode k) { return held.Contains(k); }
        public static bool GetKeyDown(KeyCode k) { return down.Contains(k); }
        public static bool GetKeyUp(KeyCode k) { return up.Contains(k); }
        public static bool anyKey { get { return held.Count > 0 || mouse[0] || mouse[1] || mouse[2]; } }
        public static bool anyKeyDown { get { return down.Count > 0 || mouseDown[0] || mouseDown[1] || mouseDown[2]; } }
        public static bool GetMouseButton(int b) { return mouse[b]; }
        public static bool GetMouseButtonDown(int b) { return mouseDown[b]; }
        public static bool GetMouseButtonUp(int b) { return mouseUp[b]; }
        public static Vector3 mousePosition { get { return mousePos; } }
        /// <summary>
        /// An unknown axis gives 0 here, unlike Unity, which throws an ArgumentException.
        /// </summary>
        public static float GetAxisRaw(string name) { return axes.TryGetValue(name, out float v) ? v : 0; }
        public static int touchCount { get { return touchList.Count; } }
        public static Touch[] touches
        {
            // Every touch reads as Stationary, unlike Unity, which reports Began, Moved and Ended.
            get { return touchList.ConvertAll(t => new Touch { position = t.p, phase = TouchPhase.Stationary }).ToArray(); }
        }
    }
}
