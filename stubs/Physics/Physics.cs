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

        static readonly Contacts<Collider> contacts = new Contacts<Collider>();

        public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore = true) => contacts.Ignore(collider1, collider2, ignore);

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true) => contacts.IgnoreLayers(layer1, layer2, ignore);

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
                if (body.gameObject.activeInHierarchy) { ConstantForce.Push(body); body.Step(step); }
            contacts.Step(Live, Touch, Send);
        }

        // Null when the pair does not touch, else whether it touches as triggers.
        static bool? Touch(Collider a, Collider b)
        {
            Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
            if (ra == rb || (ra != null && !ra.detectCollisions) || (rb != null && !rb.detectCollisions)) return null;
            bool trigger = a.isTrigger || b.isTrigger;
            // A collision needs a body that is not kinematic; a trigger needs any body.
            if (!trigger && (ra == null || ra.isKinematic) && (rb == null || rb.isKinematic)) return null;
            return a.bounds.Intersects(b.bounds) ? trigger : null;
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
            a.gameObject.SendMessage("OnCollision" + stage, new Collision { gameObject = b.gameObject, relativeVelocity = vb - va, contacts = contact },
                SendMessageOptions.DontRequireReceiver);
            b.gameObject.SendMessage("OnCollision" + stage, new Collision { gameObject = a.gameObject, relativeVelocity = va - vb, contacts = contact },
                SendMessageOptions.DontRequireReceiver);
        }

        // The middle of the overlap of [min1, max1] and [min2, max2].
        internal static float Mid(float min1, float max1, float min2, float max2) => (Mathf.Max(min1, min2) + Mathf.Min(max1, max2)) * 0.5f;

        static Vector3 Velocity(Collider c)
        {
            var body = c.attachedRigidbody;
            return body != null ? body.velocity : Vector3.zero;
        }

        // The first T on the transform or above it.
        internal static T InParents<T>(Transform t) where T : Component
        {
            for (; t != null; t = t.parent)
            {
                var c = t.GetComponent<T>();
                if (c != null) return c;
            }
            return null;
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

    /// <summary>The ignored pairs and layers, and the pairs that touched in the last step, to tell Enter from Stay
    /// and to find the Exits.</summary>
    internal sealed class Contacts<T> where T : Component
    {
        readonly HashSet<(T, T)> ignored = new HashSet<(T, T)>();
        readonly bool[,] ignoredLayers = new bool[32, 32];
        Dictionary<(T, T), bool> last = new Dictionary<(T, T), bool>(), now = new Dictionary<(T, T), bool>();

        public void Ignore(T a, T b, bool ignore)
        {
            ignored.Remove((a, b));
            ignored.Remove((b, a));
            if (ignore) ignored.Add((a, b));
        }

        public void IgnoreLayers(int layer1, int layer2, bool ignore) => ignoredLayers[layer1, layer2] = ignoredLayers[layer2, layer1] = ignore;

        /// <summary>Sends Enter or Stay for each pair of live colliders that 'touch' finds touching (true: as
        /// triggers), then Exit for the pairs that touched in the last step and not in this one.</summary>
        public void Step(System.Func<T, bool> live, System.Func<T, T, bool?> touch, System.Action<T, T, bool, string> send)
        {
            var all = Object.FindObjectsOfType<T>();
            for (int i = 0; i < all.Length; i++)
                for (int j = i + 1; j < all.Length; j++)
                {
                    T a = all[i], b = all[j];
                    if (!live(a) || !live(b) || ignored.Contains((a, b)) || ignored.Contains((b, a))
                        || ignoredLayers[a.gameObject.layer, b.gameObject.layer]) continue;
                    var trigger = touch(a, b);
                    if (trigger == null) continue;
                    bool was = last.Remove((a, b)) | last.Remove((b, a));
                    now[(a, b)] = trigger.Value;
                    send(a, b, trigger.Value, was ? "Stay" : "Enter");
                }
            var gone = last;
            (last, now) = (now, gone);
            foreach (var pair in gone)
                if (pair.Key.Item1 != null && pair.Key.Item2 != null) send(pair.Key.Item1, pair.Key.Item2, pair.Value, "Exit");
            gone.Clear();
        }
    }
}
