// Stand-in of the Unity engine, written from the callers in src/: Simulate(step) moves the 2D rigidbodies, then sends
// OnCollision*2D/OnTrigger*2D for pairs of 2D colliders whose boxes overlap in x and y (one of them with a
// Rigidbody2D); raycasts test the same boxes.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics2D
    {
        public const int DefaultRaycastLayers = -5;

        public static Vector2 gravity { get; set; } = new Vector2(0f, -9.81f);

        static readonly Contacts<Collider2D> contacts = new Contacts<Collider2D>();

        public static void IgnoreCollision(Collider2D collider1, Collider2D collider2, bool ignore = true) => contacts.Ignore(collider1, collider2, ignore);

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true) => contacts.IgnoreLayers(layer1, layer2, ignore);

        /// <summary>The nearest hit; a miss has a null collider.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            var hits = RaycastAll(origin, direction, distance, layerMask);
            return hits.Length > 0 ? hits[0] : default;
        }

        /// <summary>The hits, nearest first. A collider that holds the origin is hit at distance 0.</summary>
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            var hits = new List<RaycastHit2D>();
            var d = direction.normalized;
            foreach (var c in Object.FindObjectsOfType<Collider2D>())
            {
                if (!Live(c) || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
                if (!Physics.IntersectBox(c.bounds, origin, d, 2, out var t, out var normal) || t > distance) continue;
                if (t < 0) { t = 0; normal = Vector2.zero - d; }
                var point = origin + d * t;
                hits.Add(new RaycastHit2D { point = point, centroid = point, normal = normal, distance = t, collider = c });
            }
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return hits.ToArray();
        }

        public static void Simulate(float step)
        {
            foreach (var body in Object.FindObjectsOfType<Rigidbody2D>())
                if (body.gameObject.activeInHierarchy) { ConstantForce2D.Push(body); body.Step(step); }
            contacts.Step(Live, Touch, Send);
        }

        // Null when the pair does not touch, else whether it touches as triggers.
        static bool? Touch(Collider2D a, Collider2D b)
        {
            Rigidbody2D ra = a.attachedRigidbody, rb = b.attachedRigidbody;
            if (ra == rb || (ra != null && !ra.simulated) || (rb != null && !rb.simulated)) return null;
            bool trigger = a.isTrigger || b.isTrigger;
            // A collision needs a body that is not kinematic; a trigger needs any body.
            if (!trigger && (ra == null || ra.isKinematic) && (rb == null || rb.isKinematic)) return null;
            return Overlap(a.bounds, b.bounds) ? trigger : null;
        }

        internal static bool Live(Collider2D c) => c != null && c.enabled && c.gameObject.activeInHierarchy;

        internal static bool Overlap(Bounds a, Bounds b) =>
            a.min.x <= b.max.x && a.max.x >= b.min.x && a.min.y <= b.max.y && a.max.y >= b.min.y;

        static void Send(Collider2D a, Collider2D b, bool trigger, string stage)
        {
            if (trigger)
            {
                a.gameObject.SendMessage("OnTrigger" + stage + "2D", b, SendMessageOptions.DontRequireReceiver);
                b.gameObject.SendMessage("OnTrigger" + stage + "2D", a, SendMessageOptions.DontRequireReceiver);
                return;
            }
            Bounds ba = a.bounds, bb = b.bounds;
            var point = new Vector2(Physics.Mid(ba.min.x, ba.max.x, bb.min.x, bb.max.x), Physics.Mid(ba.min.y, ba.max.y, bb.min.y, bb.max.y));
            var contact = new[] { new ContactPoint2D { point = point } };
            Vector2 va = Velocity(a), vb = Velocity(b);
            a.gameObject.SendMessage("OnCollision" + stage + "2D", new Collision2D { gameObject = b.gameObject, relativeVelocity = vb - va, contacts = contact },
                SendMessageOptions.DontRequireReceiver);
            b.gameObject.SendMessage("OnCollision" + stage + "2D", new Collision2D { gameObject = a.gameObject, relativeVelocity = va - vb, contacts = contact },
                SendMessageOptions.DontRequireReceiver);
        }

        static Vector2 Velocity(Collider2D c)
        {
            var body = c.attachedRigidbody;
            return body != null ? body.velocity : Vector2.zero;
        }
    }
}
