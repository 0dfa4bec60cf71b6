// Stand-in for the Unity engine's Input, Touch and TouchPhase. The host feeds the touches and the
// mouse of the next frame; the mouse axes are its movement in pixels since the last frame. Not
// Unity's code.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
    }

    public static class Input
    {
        static List<Touch> touches = new List<Touch>();
        static Vector3 mouse_position;
        static Vector3 last_mouse_position;
        static bool button_held;
        static bool button_was_held;

        public static int touchCount
        {
            get { return touches.Count; }
        }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        public static Vector3 mousePosition
        {
            get { return mouse_position; }
        }

        /// <summary>
        /// "Mouse X" / "Mouse Y": the mouse's movement since the last frame; other axes 0.
        /// </summary>
        public static float GetAxis(string axis)
        {
            if (axis == "Mouse X")
            {
                return mouse_position.x - last_mouse_position.x;
            }
            if (axis == "Mouse Y")
            {
                return mouse_position.y - last_mouse_position.y;
            }
            return 0.0f;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && !button_held && button_was_held;
        }

        /// <summary>
        /// Host: a touch for the next frame.
        /// </summary>
        public static void Add_Touch(Touch t)
        {
            touches.Add(t);
        }

        /// <summary>
        /// Host: where the mouse is in the next frame and whether its left button is held.
        /// </summary>
        public static void Set_Mouse(Vector3 position, bool held)
        {
            mouse_position = position;
            button_held = held;
        }

        internal static void End_Frame()
        {
            touches.Clear();
            last_mouse_position = mouse_position;
            button_was_held = button_held;
        }
    }
}
