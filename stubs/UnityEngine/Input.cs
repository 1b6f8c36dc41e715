// Stand-in for UnityEngine's Input (the engine is not rebuilt): a state the host sets; the Down/Up marks last one frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began = 0, Moved = 1, Ended = 3, Canceled = 4 }

    public enum KeyCode { Return = 13, Escape = 27, R = 114, F12 = 293 }

    public struct Touch
    {
        public int tapCount;
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        // Host side: set these before a frame; keysDown and mouseDown/mouseUp are cleared at the end of it.
        public static Vector3 mousePosition;
        public static Vector2 mouseScrollDelta;
        public static bool[] mouseHeld = new bool[3], mouseDown = new bool[3], mouseUp = new bool[3];
        public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static List<Touch> touchList = new List<Touch>();

        public static bool GetMouseButton(int b) { return mouseHeld[b]; }
        public static bool GetMouseButtonDown(int b) { return mouseDown[b]; }
        public static bool GetMouseButtonUp(int b) { return mouseUp[b]; }
        public static bool GetKeyDown(KeyCode k) { return keysDown.Contains(k); }
        public static int touchCount { get { return touchList.Count; } }
        public static Touch GetTouch(int i) { return touchList[i]; }

        internal static void EndFrame()
        {
            keysDown.Clear();
            for (int i = 0; i < 3; i++) mouseDown[i] = mouseUp[i] = false;
            mouseScrollDelta = Vector2.zero;
        }
        internal static void Reset()
        {
            EndFrame(); touchList.Clear();
            for (int i = 0; i < 3; i++) mouseHeld[i] = false;
            mousePosition = Vector3.zero;
        }
    }
}
