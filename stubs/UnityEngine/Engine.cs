// Plain stand-in for the Unity engine: the host side that builds scenes, runs frames and feeds input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        public const float frameTime = 0.02f;
        public static bool quit;
        public static readonly List<(Rect rect, string text, Color color)> buttons = new List<(Rect, string, Color)>();

        internal static int nextId;
        internal static double now;
        internal static bool building;
        internal static int pendingLoad = -1;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static readonly List<Component> toAwake = new List<Component>();

        static int frame;
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static readonly Queue<Action> inputs = new Queue<Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static void Register(int buildIndex, Action build) => scenes[buildIndex] = build;

        internal static bool HasScene(int buildIndex) => scenes.ContainsKey(buildIndex);

        public static void Load(int buildIndex)
        {
            foreach (GameObject g in objects.ToArray())
                if (!g.kept && g.transform.parent == null) Object.Destroy(g);
            Flush();
            building = true;
            try { scenes[buildIndex](); }
            finally { building = false; }
            Component[] awake = toAwake.ToArray();
            toAwake.Clear();
            foreach (Component c in awake)
                if (c.gameObject.inScene && !c.dead) Send(c, "Awake");
        }

        /// <summary>Takes an object and its children out of the running scene, to be copied in by Instantiate.</summary>
        public static GameObject Prefab(GameObject g)
        {
            objects.Remove(g);
            g.inScene = false;
            foreach (Transform child in g.transform.children)
                Prefab(child.gameObject);
            return g;
        }

        public static void Click(float x, float y) => inputs.Enqueue(() =>
        {
            Input.click = true;
            Input.mousePosition = new Vector3(x, y, 0f);
        });

        public static void Key(KeyCode key) => inputs.Enqueue(() => Input.key = key);

        public static void Seconds(float seconds) => Frames((int)Math.Round(seconds / frameTime));

        public static void Frames(int count)
        {
            for (int i = 0; i < count && !quit; i++)
                Frame();
        }

        public static void Reset()
        {
            objects.Clear();
            pendingDestroy.Clear();
            toAwake.Clear();
            scenes.Clear();
            inputs.Clear();
            buttons.Clear();
            Physics2D.touching.Clear();
            PlayerPrefs.values.Clear();
            Input.Clear();
            GUI.skin = null;
            GUI.contentColor = Color.white;
            Screen.width = 1024;
            Screen.height = 768;
            pendingLoad = -1;
            building = quit = false;
            frame = 0;
            now = 0;
        }

        public static List<T> FindAll<T>() where T : class
        {
            List<T> found = new List<T>();
            foreach (GameObject g in objects)
                foreach (Component c in g.components)
                    if (c is T t && !c.dead) found.Add(t);
            return found;
        }

        static void Frame()
        {
            // Every frame lasts exactly 0.02 s and runs FixedUpdate and the physics step once,
            // unlike Unity, where frame length varies and the fixed step may run zero or several
            // times per frame.
            now = ++frame * (double)frameTime;
            if (inputs.Count > 0) inputs.Dequeue()();

            for (List<MonoBehaviour> fresh; (fresh = FindAll<MonoBehaviour>().FindAll(b => !b.started)).Count > 0;)
                foreach (MonoBehaviour b in fresh)
                {
                    b.started = true;
                    Send(b, "Start");
                }

            Each("FixedUpdate");
            Physics2D.Step();
            if (Input.click) MouseDown();
            Each("Update");

            foreach (MonoBehaviour b in FindAll<MonoBehaviour>())
                foreach (Coroutine c in b.coroutines.ToArray())
                    if (c.resumeAt <= now + 1e-6 && b.coroutines.Contains(c)) Resume(b, c);

            foreach (MonoBehaviour b in FindAll<MonoBehaviour>())
                foreach (var invoke in b.invokes.ToArray())
                {
                    int i = b.invokes.IndexOf(invoke);
                    if (invoke.at > now + 1e-6 || i < 0) continue;
                    b.invokes[i] = (invoke.method, invoke.at + invoke.rate, invoke.rate);
                    Send(b, invoke.method);
                }

            buttons.Clear();
            Each("OnGUI");
            Input.Clear();
            Flush();

            if (pendingLoad >= 0)
            {
                int index = pendingLoad;
                pendingLoad = -1;
                Load(index);
            }
        }

        static void Each(string message)
        {
            foreach (MonoBehaviour b in FindAll<MonoBehaviour>())
                if (b.started) Send(b, message);
        }

        static void MouseDown()
        {
            Camera camera = Camera.main;
            if (camera == null) return;
            Vector2 point = camera.ScreenToWorldPoint(Input.mousePosition);
            Collider2D hit = null;
            foreach (Collider2D c in FindAll<Collider2D>())
                if (c.Contains(point) && (hit == null || c.transform.position.z < hit.transform.position.z
                    || c.transform.position.z == hit.transform.position.z && c.gameObject.id > hit.gameObject.id))
                    hit = c;
            if (hit != null) SendAll(hit.gameObject, "OnMouseDown");
        }

        internal static void Resume(MonoBehaviour b, Coroutine c)
        {
            if (!c.routine.MoveNext())
                b.coroutines.Remove(c);
            else
                c.resumeAt = now + (c.routine.Current is WaitForSeconds wait ? wait.seconds : 0.001);
        }

        internal static void SendAll(GameObject g, string message, object argument = null)
        {
            foreach (Component c in g.components.ToArray())
                if (c is MonoBehaviour && !c.destroyed) Send(c, message, argument);
        }

        internal static void Send(Component c, string message, object argument = null)
        {
            (Type, string) key = (c.GetType(), message);
            if (!methods.TryGetValue(key, out MethodInfo method))
                methods[key] = method = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return;
            try
            {
                method.Invoke(c, method.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                // The script's exception is rethrown with its own stack and ends the run, unlike
                // Unity, which logs an exception from a message and goes on with the frame.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        internal static GameObject Copy(GameObject original, Transform parent)
        {
            GameObject g = new GameObject(original.name) { tag = original.tag, layer = original.layer };
            g.transform.parent = parent;
            g.transform.localPosition = original.transform.localPosition;
            g.transform.localScale = original.transform.localScale;
            g.transform.angle = original.transform.angle;
            foreach (Component c in original.components)
                if (!(c is Transform) && !c.destroyed)
                {
                    Component copy = (Component)Activator.CreateInstance(c.GetType());
                    // Fields are copied as they stand, so a reference to an object inside the
                    // original still points at the original, unlike Unity's Instantiate, which
                    // points such references at the matching parts of the clone.
                    CopyFields(c, copy);
                    g.Attach(copy);
                }
            foreach (Transform child in original.transform.children)
                Copy(child.gameObject, g.transform);
            return g;
        }

        static void CopyFields(Component from, Component to)
        {
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (f.IsPublic || t.Assembly == typeof(Engine).Assembly)
                    {
                        object value = f.GetValue(from);
                        if (value is IList && f.FieldType.IsGenericType)
                            value = Activator.CreateInstance(f.FieldType, value);
                        f.SetValue(to, value);
                    }
        }

        internal static void AwakeAll(GameObject g)
        {
            foreach (Component c in g.components)
                if (c is MonoBehaviour)
                {
                    if (building) toAwake.Add(c);
                    else Send(c, "Awake");
                }
            foreach (Transform child in g.transform.children)
                AwakeAll(child.gameObject);
        }

        internal static void Flush()
        {
            while (pendingDestroy.Count > 0)
            {
                Object[] batch = pendingDestroy.ToArray();
                pendingDestroy.Clear();
                foreach (Object o in batch)
                    Kill(o);
            }
        }

        static void Kill(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject g)
            {
                foreach (Transform child in g.transform.children.ToArray())
                    Kill(child.gameObject);
                foreach (Component c in g.components.ToArray())
                    if (!(c is Transform)) Kill(c);
                g.destroyed = true;
                g.transform.parent = null;
                objects.Remove(g);
            }
            else if (o is Component c)
            {
                if (c is MonoBehaviour) Send(c, "OnDestroy");
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }
    }
}
