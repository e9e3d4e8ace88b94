// Stand-in of the Unity engine, written from the callers in src/: Simulate(step) moves the rigidbodies, then sends
// OnCollision*/OnTrigger* for pairs of colliders whose world boxes overlap (one of them with a Rigidbody); raycasts
// test the same boxes.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics
    {
        public const int DefaultRaycastLayers = -5;

        public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);
        public static float bounceThreshold { get; set; } = 2f;
        public static int defaultSolverIterations { get; set; } = 6;

        static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
        static readonly bool[,] ignoredLayers = new bool[32, 32];
        static readonly Contacts<Collider> contacts = new Contacts<Collider>();

        public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore = true)
        {
            ignored.Remove((collider1, collider2));
            ignored.Remove((collider2, collider1));
            if (ignore) ignored.Add((collider1, collider2));
        }

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true) =>
            ignoredLayers[layer1, layer2] = ignoredLayers[layer2, layer1] = ignore;

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            var hits = RaycastAll(ray, maxDistance, layerMask);
            hitInfo = hits.Length > 0 ? hits[0] : default;
            return hits.Length > 0;
        }

        /// <summary>The hits, nearest first. A ray that starts inside a collider does not hit it.</summary>
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            var hits = new List<RaycastHit>();
            foreach (var c in Object.FindObjectsOfType<Collider>())
                if (Live(c) && (layerMask & (1 << c.gameObject.layer)) != 0 && RaycastCollider(c, ray, maxDistance, out var hit))
                    hits.Add(hit);
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return hits.ToArray();
        }

        internal static bool RaycastCollider(Collider c, Ray ray, float maxDistance, out RaycastHit hit)
        {
            hit = default;
            var d = ray.direction.normalized;
            if (!IntersectBox(c.bounds, ray.origin, d, 3, out var t, out var normal) || t < 0 || t > maxDistance) return false;
            hit = new RaycastHit { point = ray.origin + d * t, normal = normal, distance = t, collider = c };
            return true;
        }

        public static void Simulate(float step)
        {
            foreach (var body in Object.FindObjectsOfType<Rigidbody>())
                if (body.gameObject.activeInHierarchy) body.Step(step);

            var all = Object.FindObjectsOfType<Collider>();
            for (int i = 0; i < all.Length; i++)
                for (int j = i + 1; j < all.Length; j++)
                {
                    Collider a = all[i], b = all[j];
                    if (!Live(a) || !Live(b) || ignored.Contains((a, b)) || ignored.Contains((b, a))
                        || ignoredLayers[a.gameObject.layer, b.gameObject.layer]) continue;
                    Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    if (ra == rb || (ra != null && !ra.detectCollisions) || (rb != null && !rb.detectCollisions)) continue;
                    bool trigger = a.isTrigger || b.isTrigger;
                    // A collision needs a body that is not kinematic; a trigger needs any body.
                    if (!trigger && (ra == null || ra.isKinematic) && (rb == null || rb.isKinematic)) continue;
                    if (!a.bounds.Intersects(b.bounds)) continue;
                    Send(a, b, trigger, contacts.Touch(a, b, trigger));
                }
            foreach (var (a, b, trigger) in contacts.End())
                if (a != null && b != null) Send(a, b, trigger, "Exit");
        }

        static bool Live(Collider c) => c != null && c.enabled && c.gameObject.activeInHierarchy;

        static void Send(Collider a, Collider b, bool trigger, string stage)
        {
            if (trigger)
            {
                a.gameObject.SendMessage("OnTrigger" + stage, b, SendMessageOptions.DontRequireReceiver);
                b.gameObject.SendMessage("OnTrigger" + stage, a, SendMessageOptions.DontRequireReceiver);
                return;
            }
            Bounds ba = a.bounds, bb = b.bounds;
            var point = new Vector3(Mid(ba.min.x, ba.max.x, bb.min.x, bb.max.x), Mid(ba.min.y, ba.max.y, bb.min.y, bb.max.y),
                Mid(ba.min.z, ba.max.z, bb.min.z, bb.max.z));
            var contact = new[] { new ContactPoint { point = point } };
            Vector3 va = Velocity(a), vb = Velocity(b);
            a.gameObject.SendMessage("OnCollision" + stage, new Collision { collider = b, relativeVelocity = vb - va, contacts = contact },
                SendMessageOptions.DontRequireReceiver);
            b.gameObject.SendMessage("OnCollision" + stage, new Collision { collider = a, relativeVelocity = va - vb, contacts = contact },
                SendMessageOptions.DontRequireReceiver);
        }

        // The middle of the overlap of [min1, max1] and [min2, max2].
        internal static float Mid(float min1, float max1, float min2, float max2) => (Mathf.Max(min1, min2) + Mathf.Min(max1, max2)) * 0.5f;

        static Vector3 Velocity(Collider c)
        {
            var body = c.attachedRigidbody;
            return body != null ? body.velocity : Vector3.zero;
        }

        // The world axis-aligned box around a box of the given local centre and size under the transform.
        internal static Bounds WorldBox(Transform t, Vector3 center, Vector3 size)
        {
            var e = Vector3.Scale(size, t.lossyScale) * 0.5f;
            var q = t.rotation;
            Vector3 x = q * new Vector3(e.x, 0, 0), y = q * new Vector3(0, e.y, 0), z = q * new Vector3(0, 0, e.z);
            var extents = new Vector3(Mathf.Abs(x.x) + Mathf.Abs(y.x) + Mathf.Abs(z.x), Mathf.Abs(x.y) + Mathf.Abs(y.y) + Mathf.Abs(z.y),
                Mathf.Abs(x.z) + Mathf.Abs(y.z) + Mathf.Abs(z.z));
            return new Bounds(t.TransformPoint(center), extents * 2f);
        }

        internal static Vector3 CapsuleSize(float radius, float height, int direction)
        {
            var size = Vector3.one * (2f * radius);
            float length = Mathf.Max(height, 2f * radius);
            if (direction == 0) size.x = length; else if (direction == 1) size.y = length; else size.z = length;
            return size;
        }

        /// <summary>Slab test of a ray (unit direction) against the box on its first 'axes' axes: the entry
        /// distance t (negative when the origin is inside) and the normal of the face entered.</summary>
        internal static bool IntersectBox(Bounds box, Vector3 origin, Vector3 direction, int axes, out float t, out Vector3 normal)
        {
            float tMin = float.NegativeInfinity, tMax = float.PositiveInfinity;
            t = 0;
            normal = Vector3.zero;
            for (int i = 0; i < axes; i++)
            {
                float o = At(origin, i), d = At(direction, i), lo = At(box.min, i), hi = At(box.max, i);
                if (Mathf.Abs(d) < 1e-9f)
                {
                    if (o < lo || o > hi) return false;
                    continue;
                }
                float t1 = (lo - o) / d, t2 = (hi - o) / d;
                if (t1 > t2) (t1, t2) = (t2, t1);
                if (t1 > tMin)
                {
                    tMin = t1;
                    normal = Vector3.zero;
                    if (i == 0) normal.x = -Mathf.Sign(d); else if (i == 1) normal.y = -Mathf.Sign(d); else normal.z = -Mathf.Sign(d);
                }
                tMax = Mathf.Min(tMax, t2);
                if (tMin > tMax || tMax < 0) return false;
            }
            t = tMin;
            return true;
        }

        static float At(Vector3 v, int i) => i == 0 ? v.x : i == 1 ? v.y : v.z;
    }

    /// <summary>The pairs that touched in the last step, to tell Enter from Stay and to find the Exits.</summary>
    internal sealed class Contacts<T> where T : class
    {
        Dictionary<(T, T), bool> last = new Dictionary<(T, T), bool>(), now = new Dictionary<(T, T), bool>();

        public string Touch(T a, T b, bool trigger)
        {
            bool was = last.Remove((a, b)) | last.Remove((b, a));
            now[(a, b)] = trigger;
            return was ? "Stay" : "Enter";
        }

        public List<(T, T, bool)> End()
        {
            var gone = new List<(T, T, bool)>();
            foreach (var pair in last) gone.Add((pair.Key.Item1, pair.Key.Item2, pair.Value));
            (last, now) = (now, last);
            now.Clear();
            return gone;
        }
    }
}
