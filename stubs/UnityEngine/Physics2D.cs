// Plain stand-in for the Unity engine: 2D bodies, circle and box colliders, contacts and their messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool isKinematic;

        /// <summary>Mass 1: the force acts over one physics step.</summary>
        public void AddForce(Vector2 force) => velocity += force * Engine.frameTime;
    }

    public class Collision2D
    {
        public GameObject gameObject { get; }

        internal Collision2D(GameObject other) { gameObject = other; }
    }

    public class Collider2D : Behaviour
    {
        internal virtual bool Contains(Vector2 point) => false;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal float worldRadius => radius * Math.Abs(transform.lossyScale.x);

        internal override bool Contains(Vector2 point) => (point - (Vector2)transform.position).magnitude <= worldRadius;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);

        internal Vector2 half => new Vector2(size.x * Math.Abs(transform.lossyScale.x), size.y * Math.Abs(transform.lossyScale.y)) / 2f;

        internal Vector2 ToLocal(Vector2 point) => Turn(point - (Vector2)transform.position, -transform.angle);
        internal Vector2 ToWorld(Vector2 direction) => Turn(direction, transform.angle);

        internal override bool Contains(Vector2 point)
        {
            Vector2 local = ToLocal(point);
            return Math.Abs(local.x) <= half.x && Math.Abs(local.y) <= half.y;
        }

        static Vector2 Turn(Vector2 v, float degrees)
        {
            double a = degrees * Math.PI / 180.0;
            float cos = (float)Math.Cos(a), sin = (float)Math.Sin(a);
            return new Vector2(v.x * cos - v.y * sin, v.x * sin + v.y * cos);
        }
    }

    public static class Physics2D
    {
        /// <summary>Shapes this close count as touching.</summary>
        const float contactDistance = 0.01f;
        internal static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>Moves every body by its velocity, pushes touching bodies apart and sends the contact messages.</summary>
        internal static void Step()
        {
            // Bodies move only by their velocity, with no gravity, unlike Unity, where a body's
            // default gravity scale of 1 pulls it down.
            foreach (Rigidbody2D body in Engine.FindAll<Rigidbody2D>())
                body.transform.position += (Vector3)(body.velocity * Engine.frameTime);

            List<Collider2D> colliders = Engine.FindAll<Collider2D>();
            Rigidbody2D[] moving = colliders.ConvertAll(c => c.GetComponent<Rigidbody2D>() is Rigidbody2D body && !body.isKinematic ? body : null).ToArray();
            HashSet<(Collider2D, Collider2D)> current = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (moving[i] == null && moving[j] == null || a.gameObject == b.gameObject || !Touch(a, b, out Vector2 normal, out float gap))
                        continue;
                    current.Add(a.id < b.id ? (a, b) : (b, a));
                    Separate(moving[i], moving[j], normal, Math.Max(0f, -gap));
                }

            foreach ((Collider2D a, Collider2D b) in touching)
                if (!current.Contains((a, b)))
                {
                    if (!a.dead) Engine.SendAll(a.gameObject, "OnCollisionExit2D", new Collision2D(b.gameObject));
                    if (!b.dead) Engine.SendAll(b.gameObject, "OnCollisionExit2D", new Collision2D(a.gameObject));
                }
            foreach ((Collider2D a, Collider2D b) in current)
                if (!touching.Contains((a, b)))
                {
                    Engine.SendAll(a.gameObject, "OnCollisionEnter2D", new Collision2D(b.gameObject));
                    Engine.SendAll(b.gameObject, "OnCollisionEnter2D", new Collision2D(a.gameObject));
                }
            touching.Clear();
            touching.UnionWith(current);
        }

        /// <summary>The normal points from b to a; a negative gap is the overlap. Only circles with circles or boxes meet.</summary>
        static bool Touch(Collider2D a, Collider2D b, out Vector2 normal, out float gap)
        {
            normal = Vector2.zero;
            gap = 0f;
            if (a is CircleCollider2D ca && b is CircleCollider2D cb)
            {
                Vector2 delta = (Vector2)a.transform.position - (Vector2)b.transform.position;
                normal = delta.magnitude > 1e-5f ? delta.normalized : new Vector2(1f, 0f);
                gap = delta.magnitude - ca.worldRadius - cb.worldRadius;
            }
            else if (a is CircleCollider2D circle && b is BoxCollider2D box)
                gap = CircleBox(circle, box, out normal);
            else if (b is CircleCollider2D circle2 && a is BoxCollider2D box2)
            {
                gap = CircleBox(circle2, box2, out normal);
                normal = normal * -1f;
            }
            else
                return false;
            return gap <= contactDistance;
        }

        static float CircleBox(CircleCollider2D circle, BoxCollider2D box, out Vector2 normal)
        {
            Vector2 local = box.ToLocal(circle.transform.position), half = box.half;
            Vector2 nearest = new Vector2(Math.Clamp(local.x, -half.x, half.x), Math.Clamp(local.y, -half.y, half.y));
            Vector2 outside = local - nearest;
            if (outside.magnitude > 1e-5f)
            {
                normal = box.ToWorld(outside.normalized);
                return outside.magnitude - circle.worldRadius;
            }
            float dx = half.x - Math.Abs(local.x), dy = half.y - Math.Abs(local.y);
            normal = box.ToWorld(dx < dy ? new Vector2(local.x < 0f ? -1f : 1f, 0f) : new Vector2(0f, local.y < 0f ? -1f : 1f));
            return -Math.Min(dx, dy) - circle.worldRadius;
        }

        /// <summary>Pushes the moving bodies out of the overlap and takes away the velocity that closes it; no bounce.</summary>
        static void Separate(Rigidbody2D a, Rigidbody2D b, Vector2 normal, float overlap)
        {
            float share = a != null && b != null ? 0.5f : 1f;
            float closing = Vector2.Dot((a != null ? a.velocity : Vector2.zero) - (b != null ? b.velocity : Vector2.zero), normal);
            if (a != null)
            {
                a.transform.position += (Vector3)(normal * (overlap * share));
                // Only the closing part of the velocity along the normal is removed and no
                // friction acts along the contact, unlike Unity, whose default material has
                // friction.
                if (closing < 0f) a.velocity -= normal * (closing * share);
            }
            if (b != null)
            {
                b.transform.position -= (Vector3)(normal * (overlap * share));
                if (closing < 0f) b.velocity += normal * (closing * share);
            }
        }
    }
}
