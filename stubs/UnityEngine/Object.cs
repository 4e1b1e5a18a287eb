// Plain stand-in for the Unity engine: objects, game objects, components, behaviours and transforms.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;
        internal readonly int id = Engine.nextId++;

        internal virtual bool dead => destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.dead, bNull = (object)b == null || b.dead;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => id;

        public static void Destroy(Object o)
        {
            if ((object)o != null && !o.destroyed)
                Engine.pendingDestroy.Add(o);
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Engine.Copy(original, null);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.AwakeAll(copy);
            return copy;
        }

        public static void DontDestroyOnLoad(Object o)
        {
            // A component passed here is ignored, unlike Unity, which keeps the component's game
            // object.
            if (o is GameObject g) g.kept = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            List<T> found = Engine.FindAll<T>();
            return found.Count > 0 ? found[0] : null;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; }
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene = true, kept;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Engine.objects.Add(this);
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            Attach(c);
            if (Engine.building) Engine.toAwake.Add(c);
            else if (inScene) Engine.Send(c, "Awake");
            return c;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in components)
                if (c is T t && !c.destroyed) return t;
            return null;
        }

        public T[] GetComponentsInChildren<T>() where T : class
        {
            List<T> found = new List<T>();
            Gather(this, found);
            return found.ToArray();
        }

        static void Gather<T>(GameObject g, List<T> found) where T : class
        {
            foreach (Component c in g.components)
                if (c is T t && !c.destroyed) found.Add(t);
            foreach (Transform child in g.transform.children)
                Gather(child.gameObject, found);
        }

        /// <summary>
        /// A name is matched only whole; Unity also reads a name containing a slash as a path
        /// through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.Find(g => g.name == name);

        /// <summary>
        /// A tag that no object has gives an empty array, while Unity throws for a tag not defined
        /// in its tag list.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.FindAll(g => g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        internal override bool dead => destroyed || gameObject.destroyed;

        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>() where T : class => gameObject.GetComponentsInChildren<T>();
    }

    public class Behaviour : Component
    {
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal double resumeAt;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal readonly List<(string method, double at, float rate)> invokes = new List<(string, double, float)>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine { routine = routine };
            coroutines.Add(c);
            Engine.Resume(this, c);
            return c;
        }

        public void StopAllCoroutines() => coroutines.Clear();

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            invokes.Add((methodName, Engine.now + time, repeatRate));

        public void CancelInvoke(string methodName) => invokes.RemoveAll(i => i.method == methodName);
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        internal float angle;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 position
        {
            // Only the parent's position and scale are applied, not its rotation, unlike Unity,
            // where a turned parent also turns its children's offsets.
            get => parent == null ? localPosition : parent.position + Scale(parent.localScale, localPosition);
            set => localPosition = parent == null ? value : Unscale(value - parent.position, parent.localScale);
        }

        public Quaternion rotation
        {
            get
            {
                double half = angle * Math.PI / 360.0;
                return new Quaternion(0f, 0f, (float)Math.Sin(half), (float)Math.Cos(half));
            }
            set => angle = (float)(2.0 * Math.Atan2(value.z, value.w) * 180.0 / Math.PI);
        }

        internal Vector3 lossyScale => parent == null ? localScale : Scale(parent.lossyScale, localScale);

        /// <summary>
        /// The x and y angles are ignored; Unity rotates about all three axes.
        /// </summary>
        public void Rotate(float xAngle, float yAngle, float zAngle) => angle += zAngle;

        static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        static Vector3 Unscale(Vector3 a, Vector3 b) => new Vector3(a.x / b.x, a.y / b.y, a.z / b.z);
    }
}
