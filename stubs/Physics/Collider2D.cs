// Stand-in of the Unity engine, written from the callers in src/: 2D colliders with an axis-aligned world box
// ('bounds', flat in z) built from the transform and each kind's offset and size; Physics2D uses it.
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public bool usedByEffector { get; set; }
        public float density { get; set; } = 1f;
        public Vector2 offset { get; set; }
        public PhysicsMaterial2D sharedMaterial { get; set; }
        public int shapeCount => 1;

        public Rigidbody2D attachedRigidbody => Physics.InParents<Rigidbody2D>(transform);

        public Bounds bounds => Physics.WorldBox(transform, offset, LocalSize());

        internal virtual Vector2 LocalSize() => Vector2.one;

        public bool IsTouching(Collider2D collider) => Physics2D.Overlap(bounds, collider.bounds);

        public bool OverlapPoint(Vector2 point)
        {
            var b = bounds;
            return point.x >= b.min.x && point.x <= b.max.x && point.y >= b.min.y && point.y <= b.max.y;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;
        internal override Vector2 LocalSize() => size;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;
        internal override Vector2 LocalSize() => Vector2.one * (2f * radius);
    }

    // Plain: a unit box.
    public class PolygonCollider2D : Collider2D
    {
        public int pathCount { get; set; } = 1;
    }

    // Plain: the default edge, from (-0.5, 0) to (0.5, 0).
    public class EdgeCollider2D : Collider2D
    {
        public int pointCount => 2;
        public int edgeCount => 1;
        internal override Vector2 LocalSize() => new Vector2(1f, 0f);
    }
}
