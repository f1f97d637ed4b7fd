// Stand-in for Unity's Input, Screen and Time: plain state that the host sets between frames
// (Input.SetKey for keys and mouse buttons, Input.mousePosition, Screen's size).
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None, Return, Space, BackQuote, LeftControl, LeftAlt, RightAlt,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        Mouse0, Mouse1, Mouse2
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> released = new HashSet<KeyCode>();
        public static Vector3 mousePosition;

        // The host holds (true) or lets go of (false) a key or mouse button (Mouse0 is the left one).
        public static void SetKey(KeyCode key, bool down)
        {
            if (down && held.Add(key)) pressed.Add(key);
            if (!down && held.Remove(key)) released.Add(key);
        }

        public static bool anyKeyDown => pressed.Count > 0;
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
        public static bool GetMouseButton(int button) => held.Contains(KeyCode.Mouse0 + button);
        // Fire1 is the left mouse button.
        public static bool GetButtonUp(string buttonName) => buttonName == "Fire1" && released.Contains(KeyCode.Mouse0);

        internal static void EndFrame()
        {
            pressed.Clear();
            released.Clear();
        }

        internal static void Reset()
        {
            EndFrame();
            held.Clear();
            mousePosition = Vector3.zero;
        }
    }

    public static class Screen
    {
        public static int width = 800, height = 600;
        public static bool showCursor = true, fullScreen;
    }

    public static class Time
    {
        public static float time, deltaTime, timeScale = 1;
    }
}
