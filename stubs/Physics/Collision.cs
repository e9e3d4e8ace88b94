// Stand-in of the Unity engine, written from the callers in src/: what OnCollision* and OnCollision*2D receive.
namespace UnityEngine
{
    public struct ContactPoint
    {
        public Vector3 point { get; internal set; }
    }

    public struct ContactPoint2D
    {
        public Vector2 point { get; internal set; }
    }

    /// <summary>A contact seen from one side: gameObject is the other's.</summary>
    public class Collision
    {
        public GameObject gameObject { get; internal set; }
        public Vector3 relativeVelocity { get; internal set; }
        public ContactPoint[] contacts { get; internal set; }
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
        public Vector2 relativeVelocity { get; internal set; }
        public ContactPoint2D[] contacts { get; internal set; }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; internal set; }
        public Vector3 normal { get; internal set; }
        public float distance { get; internal set; }
        public Collider collider { get; internal set; }
        public Rigidbody rigidbody => collider != null ? collider.attachedRigidbody : null;
        public Transform transform => rigidbody != null ? rigidbody.transform : collider != null ? collider.transform : null;
        // Plain values: no mesh is hit, as for a collider that is not a MeshCollider.
        public Vector3 barycentricCoordinate => Vector3.zero;
        public Vector2 textureCoord => Vector2.zero;
        public Vector2 textureCoord2 => Vector2.zero;
        public Vector2 lightmapCoord => Vector2.zero;
        public int triangleIndex => -1;
    }

    public struct RaycastHit2D
    {
        public Vector2 point { get; internal set; }
        public Vector2 centroid { get; internal set; }
        public Vector2 normal { get; internal set; }
        public float distance { get; internal set; }
        public Collider2D collider { get; internal set; }
        public Rigidbody2D rigidbody => collider != null ? collider.attachedRigidbody : null;
        public Transform transform => rigidbody != null ? rigidbody.transform : collider != null ? collider.transform : null;
    }
}
