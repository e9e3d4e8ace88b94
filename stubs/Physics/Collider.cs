// Stand-in of the Unity engine, written from the callers in src/: 3D colliders with an axis-aligned world box
// ('bounds') built from the transform and each kind's centre and size; Physics uses it for contacts and raycasts.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public float contactOffset { get; set; } = 0.01f;
        public PhysicMaterial sharedMaterial { get; set; }
        public PhysicMaterial material { get => sharedMaterial; set => sharedMaterial = value; }

        public Rigidbody attachedRigidbody => Physics.InParents<Rigidbody>(transform);

        public Bounds bounds
        {
            get
            {
                LocalBox(out var center, out var size);
                return Physics.WorldBox(transform, center, size);
            }
        }

        // The kind's box in local space.
        internal virtual void LocalBox(out Vector3 center, out Vector3 size) { center = Vector3.zero; size = Vector3.zero; }

        /// <summary>
        /// The position is clamped into the axis-aligned bounds, so for spheres, capsules or
        /// rotated boxes the point can lie off the shape; Unity finds the nearest point on the
        /// collider itself.
        /// </summary>
        public Vector3 ClosestPoint(Vector3 position)
        {
            var b = bounds;
            return new Vector3(Mathf.Clamp(position.x, b.min.x, b.max.x), Mathf.Clamp(position.y, b.min.y, b.max.y),
                Mathf.Clamp(position.z, b.min.z, b.max.z));
        }

        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) => Physics.RaycastCollider(this, ray, maxDistance, out hitInfo);
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        internal override void LocalBox(out Vector3 c, out Vector3 s) { c = center; s = size; }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        internal override void LocalBox(out Vector3 c, out Vector3 s) { c = center; s = Vector3.one * (2f * radius); }
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        /// <summary>0, 1, 2: the X, Y or Z axis.</summary>
        public int direction { get; set; } = 1;
        internal override void LocalBox(out Vector3 c, out Vector3 s) { c = center; s = Physics.CapsuleSize(radius, height, direction); }
    }

    public class MeshCollider : Collider
    {
        public bool convex { get; set; }
        public Mesh sharedMesh { get; set; }

        // Plain: a unit box, whatever the mesh.
        internal override void LocalBox(out Vector3 c, out Vector3 s) { c = Vector3.zero; s = Vector3.one; }
    }

    public class WheelCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float mass { get; set; } = 20f;
        public float suspensionDistance { get; set; } = 0.3f;
        public float forceAppPointDistance { get; set; }
        public float wheelDampingRate { get; set; } = 0.25f;
        public float brakeTorque { get; set; }
        public float motorTorque { get; set; }
        public float steerAngle { get; set; }
        /// <summary>
        /// Nothing is simulated, so these read as zero and not grounded; Unity computes them from
        /// the wheel's contact and spin.
        /// </summary>
        public float sprungMass => 0f;
        public float rpm => 0f;
        public bool isGrounded => false;
        internal override void LocalBox(out Vector3 c, out Vector3 s) { c = center; s = Vector3.one * (2f * radius); }
    }

    public class TerrainCollider : Collider
    {
        public TerrainData terrainData { get; set; }

        internal override void LocalBox(out Vector3 c, out Vector3 s)
        {
            s = terrainData != null ? terrainData.size : Vector3.zero;
            c = s * 0.5f;
        }
    }

    /// <summary>A capsule on the Y axis; nothing moves it here, so it reads as not grounded and still.</summary>
    public class CharacterController : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public float slopeLimit { get; set; } = 45f;
        public float stepOffset { get; set; } = 0.3f;
        public float skinWidth { get; set; } = 0.08f;
        public bool detectCollisions { get; set; } = true;
        public bool isGrounded => (collisionFlags & CollisionFlags.Below) != 0;
        public CollisionFlags collisionFlags { get; private set; }
        public Vector3 velocity { get; private set; }

        internal override void LocalBox(out Vector3 c, out Vector3 s) { c = center; s = Physics.CapsuleSize(radius, height, 1); }
    }
}
