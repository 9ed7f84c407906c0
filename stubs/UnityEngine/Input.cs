// Stand-in for the Unity engine (not the engine's own code): time, input, screen, camera, GUI and the application.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        internal static long s_Frames;

        // Time at the start of the frame: 0.02 s a frame
        public static float time
        {
            get { return (float)(s_Frames * 0.02); }
        }

        public static float deltaTime
        {
            get { return 0.02f; }
        }
    }

    public enum KeyCode
    {
        Return,
        Escape,
        Space,
        M
    }

    public static class Input
    {
        internal static Vector3 s_Mouse;
        internal static bool s_Button;
        internal static bool s_ButtonBefore;
        internal static HashSet<KeyCode> s_Keys = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> s_KeysBefore = new HashSet<KeyCode>();

        // Pointer in pixels from the bottom-left of the screen
        public static Vector3 mousePosition
        {
            get { return s_Mouse; }
        }

        public static bool GetMouseButton(int button)
        {
            return button == 0 && s_Button;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && s_Button && !s_ButtonBefore;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && !s_Button && s_ButtonBefore;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return s_Keys.Contains(key) && !s_KeysBefore.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return !s_Keys.Contains(key) && s_KeysBefore.Contains(key);
        }
    }

    public static class Screen
    {
        public static int width { get; internal set; }
        public static int height { get; internal set; }
    }

    public static class Application
    {
        // A standalone player
        public static bool isWebPlayer
        {
            get { return false; }
        }

        public static bool isEditor
        {
            get { return false; }
        }

        // The level is loaded at the end of the frame
        public static void LoadLevel(string name)
        {
            Host.s_Load = name;
        }

        public static void LoadLevelAsync(string name)
        {
            Host.s_Load = name;
        }

        public static void Quit()
        {
            Host.quit = true;
        }
    }

    // Always orthographic
    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5;

        // The camera on the object tagged MainCamera
        public static Camera main
        {
            get
            {
                GameObject obj = GameObject.FindGameObjectWithTag("MainCamera");
                return obj ? obj.GetComponent<Camera>() : null;
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unit = 2 * orthographicSize / Screen.height;
            Vector3 centre = transform.position;
            return new Vector3(centre.x + (position.x - Screen.width / 2f) * unit, centre.y + (position.y - Screen.height / 2f) * unit, centre.z + position.z);
        }
    }

    public class GUIStyle
    {
        public static GUIStyle none
        {
            get { return new GUIStyle(); }
        }
    }

    public static class GUI
    {
        // True in the frame the left button is released over the rect, measured from the top-left (y down)
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Vector3 mouse = Input.mousePosition;
            return Input.GetMouseButtonUp(0) && position.Contains(new Vector2(mouse.x, Screen.height - mouse.y));
        }
    }
}
