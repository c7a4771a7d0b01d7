// Stand-in for the game engine's input (UnityEngine.Input): the host feeds one frame at a time; as on a phone,
// the first touch also moves the mouse and presses and releases button 0.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum KeyCode { None = 0, Escape = 27 }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
        public int fingerId { get; set; }
    }

    public class Gyroscope
    {
        public bool enabled { get; set; }
        public Vector3 rotationRate { get; internal set; }
    }

    public static class Input
    {
        static Touch[] frameTouches = new Touch[0];
        static Vector3 mouse;
        static bool down, up;
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        public static Gyroscope gyro { get; private set; } = new Gyroscope();
        /// <summary>
        /// Ignored: one touch at most is reported here, while the engine reports several when this
        /// is true.
        /// </summary>
        public static bool multiTouchEnabled { get; set; }
        public static Vector3 mousePosition => mouse;
        public static Touch[] touches => (Touch[])frameTouches.Clone();
        public static int touchCount => frameTouches.Length;
        /// <summary>
        /// Only button 0 is tracked, so other buttons give false here, while the engine reports
        /// them too.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);

        internal static void SetTouch(Vector2 position, TouchPhase phase)
        {
            frameTouches = new[] { new Touch { position = position, phase = phase } };
            mouse = position;
            down = phase == TouchPhase.Began;
            up = phase == TouchPhase.Ended || phase == TouchPhase.Canceled;
        }
        internal static void SetMouse(Vector2 position, bool press)
        {
            mouse = position;
            down = press;
            up = !press;
        }
        internal static void PressKey(KeyCode key) => keys.Add(key);

        internal static void EndFrame()
        {
            frameTouches = new Touch[0];
            down = up = false;
            keys.Clear();
        }

        internal static void Reset()
        {
            EndFrame();
            mouse = Vector3.zero;
            gyro = new Gyroscope();
        }
    }
}
