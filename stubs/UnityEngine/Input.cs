// Plain stand-in for the Unity engine: mouse, keys and the immediate-mode GUI buttons.
namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Escape = 27
    }

    public static class Input
    {
        internal static bool click;
        internal static KeyCode key;
        public static Vector3 mousePosition;

        public static bool GetMouseButtonDown(int button) => button == 0 && click;
        public static bool GetKeyDown(KeyCode k) => k != KeyCode.None && key == k;

        internal static void Clear()
        {
            click = false;
            key = KeyCode.None;
        }
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
    }

    public class GUISkin : Object
    {
        public GUIStyle button = new GUIStyle();
    }

    public static class GUI
    {
        public static GUISkin skin;
        public static Color contentColor = Color.white;

        public static bool Button(Rect position, string text) => Record(position, text);
        public static bool Button(Rect position, Texture image) => Record(position, image.name);

        /// <summary>Records the button for the host and tells whether this frame's click, GUI origin top-left, lies in it.</summary>
        static bool Record(Rect position, string label)
        {
            Engine.buttons.Add((position, label, skin != null ? skin.button.normal.textColor : contentColor));
            return Input.click && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
        }
    }
}
