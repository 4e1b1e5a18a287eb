// Plain stand-in for the Unity engine: application, time, screen, saved settings, resources, camera and renderers.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public static void LoadLevel(int index)
        {
            if (Engine.HasScene(index)) Engine.pendingLoad = index;
            else Console.WriteLine($"Scene {index} is not in this build");
        }

        /// <summary>
        /// Only sets a flag here, while Unity's Quit closes the running player.
        /// </summary>
        public static void Quit() => Engine.quit = true;
    }

    public static class Time
    {
        public static float time => (float)Engine.now;
        public static float fixedDeltaTime => Engine.frameTime;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed, writable sizes here, whereas Unity's Screen.width and height are read-only and
        /// report the real window.
        /// </summary>
        public static int width = 1024;
        public static int height = 768;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept in memory only, unlike Unity, which saves prefs to disk between runs.
        /// </summary>
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static bool HasKey(string key) => values.ContainsKey(key);
        public static int GetInt(string key) => values.TryGetValue(key, out int value) ? value : 0;
        public static void SetInt(string key, int value) => values[key] = value;
    }

    public static class Resources
    {
        /// <summary>Finds a file by name, any extension, in the Resources folder beside the program.</summary>
        public static T Load<T>(string path) where T : Object, new()
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
            if (!Directory.Exists(folder) || Directory.GetFiles(folder, path + ".*").Length == 0) return null;
            // Gives a new empty object carrying just the name, not the file's contents as Unity
            // would load them.
            return new T { name = path };
        }
    }

    public class Sprite : Object
    {
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { }
    }

    public class Camera : Behaviour
    {
        public bool orthographic = true;
        public float orthographicSize = 5f;
        public Color backgroundColor;

        public static Camera main
        {
            get
            {
                foreach (GameObject g in GameObject.FindGameObjectsWithTag("MainCamera"))
                    if (g.GetComponent<Camera>() != null) return g.GetComponent<Camera>();
                return null;
            }
        }

        float halfWidth => orthographicSize * Screen.width / Screen.height;

        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            Vector3 p = transform.position;
            return new Vector3(p.x + (2f * v.x - 1f) * halfWidth, p.y + (2f * v.y - 1f) * orthographicSize, p.z + v.z);
        }

        public Vector3 ScreenToViewportPoint(Vector3 s) => new Vector3(s.x / Screen.width, s.y / Screen.height, s.z);

        public Vector3 ScreenToWorldPoint(Vector3 s) => ViewportToWorldPoint(ScreenToViewportPoint(s));

        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            Vector3 p = transform.position;
            return new Vector3(((w.x - p.x) / halfWidth + 1f) / 2f * Screen.width,
                ((w.y - p.y) / orthographicSize + 1f) / 2f * Screen.height, w.z - p.z);
        }
    }

    public class Renderer : Component
    {
        public int sortingOrder;

        /// <summary>The sprite is one unit square, so the bounds are the object's scale.</summary>
        public Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return new Bounds { size = new Vector3(Math.Abs(s.x), Math.Abs(s.y), 0f) };
            }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
        public Color color;
    }
}
