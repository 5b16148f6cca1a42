// Stand-in of the Unity engine, written for this project: input, platform, screen, time and log.
using System;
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
        public TouchPhase phase;
        public int fingerId;
    }

    /// <summary>
    /// Axes stay as the host set them; a click or an ended touch lasts one frame.
    /// </summary>
    public static class Input
    {
        private static readonly Dictionary<string, float> s_axes = new Dictionary<string, float>();
        private static bool s_mouseDown;
        private static Touch[] s_touches = new Touch[0];
        /// <summary>
        /// The pointer over the UI in this frame: -1 the mouse, else a touch's finger id.
        /// </summary>
        internal static int? s_pointerOverUI;

        public static Vector3 mousePosition { get; private set; }

        public static int touchCount
        {
            get { return s_touches.Length; }
        }

        public static float GetAxis(string axisName)
        {
            return s_axes.TryGetValue(axisName, out float value) ? value : 0;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && s_mouseDown;
        }

        public static Touch GetTouch(int index)
        {
            return s_touches[index];
        }

        /// <summary>
        /// Host side: holds an axis at the value until it is set again.
        /// </summary>
        public static void SetAxis(string axisName, float value)
        {
            s_axes[axisName] = value;
        }

        /// <summary>
        /// Host side: a left-button press at the screen point for the next frame.
        /// </summary>
        public static void Click(float x, float y)
        {
            mousePosition = new Vector3(x, y, 0);
            s_mouseDown = true;
        }

        /// <summary>
        /// Host side: a touch that ends at the screen point in the next frame.
        /// </summary>
        public static void EndTouch(float x, float y)
        {
            mousePosition = new Vector3(x, y, 0);
            s_touches = new[] { new Touch { phase = TouchPhase.Ended } };
        }

        /// <summary>
        /// A click on the UI: the button goes down with the pointer over it; on Android the first
        /// finger's touch ends over it.
        /// </summary>
        internal static void ClickUI()
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                s_touches = new[] { new Touch { phase = TouchPhase.Ended } };
                s_pointerOverUI = 0;
                return;
            }

            s_mouseDown = true;
            s_pointerOverUI = -1;
        }

        internal static void EndFrame()
        {
            s_mouseDown = false;
            s_pointerOverUI = null;
            EventSystems.EventSystem.s_pressed = null;
            s_touches = new Touch[0];
        }

        internal static void Reset()
        {
            EndFrame();
            s_axes.Clear();
            mousePosition = new Vector3();
        }
    }

    public enum RuntimePlatform
    {
        WindowsPlayer,
        Android
    }

    public static class Application
    {
        /// <summary>
        /// WindowsPlayer unless the host chooses Android.
        /// </summary>
        public static RuntimePlatform platform { get; set; }

        /// <summary>
        /// Host side: Quit was called, so the host ends.
        /// </summary>
        public static bool isQuitting { get; internal set; }

        public static void Quit()
        {
            isQuitting = true;
        }
    }

    public static class Screen
    {
        public static int width { get; private set; }
        public static int height { get; private set; }
        public static bool fullScreen { get; private set; }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}
