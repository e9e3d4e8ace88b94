// Stand-in of the Unity engine, written from the callers in src/: a plain 2D body that Physics2D.Simulate moves by
// its velocity (with gravity times gravityScale and drag) and turns by its angular velocity (degrees per second).
namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        Vector2 _velocity, _acceleration;
        float _angularVelocity, _angularAcceleration;
        bool _sleeping;

        public float mass { get; set; } = 1f;
        public float drag { get; set; }
        public float angularDrag { get; set; } = 0.05f;
        public float gravityScale { get; set; } = 1f;
        /// <summary>
        /// inertia stays 1 unless set, while Unity works it out from the attached colliders and
        /// mass.
        /// </summary>
        public float inertia { get; set; } = 1f;
        public bool isKinematic { get; set; }
        public bool simulated { get; set; } = true;
        public Vector2 centerOfMass { get; set; }
        public Vector2 worldCenterOfMass => (Vector2)transform.TransformPoint(centerOfMass);
        public RigidbodySleepMode2D sleepMode { get; set; } = RigidbodySleepMode2D.StartAwake;
        public RigidbodyInterpolation2D interpolation { get; set; }
        public CollisionDetectionMode2D collisionDetectionMode { get; set; }
        public RigidbodyConstraints2D constraints { get; set; }

        public bool freezeRotation
        {
            get => (constraints & RigidbodyConstraints2D.FreezeRotation) != 0;
            set => constraints = value ? constraints | RigidbodyConstraints2D.FreezeRotation : constraints & ~RigidbodyConstraints2D.FreezeRotation;
        }

        public Vector2 velocity { get => _velocity; set { _velocity = value; _sleeping = false; } }
        public float angularVelocity { get => _angularVelocity; set { _angularVelocity = value; _sleeping = false; } }
        public Vector2 position
        {
            get => (Vector2)transform.position;
            set => transform.position = new Vector3(value.x, value.y, transform.position.z);
        }
        public float rotation
        {
            get => transform.rotation.eulerAngles.z;
            set => transform.rotation = Quaternion.Euler(0, 0, value);
        }

        public void Sleep() { _sleeping = true; _velocity = Vector2.zero; _angularVelocity = 0; }
        public void WakeUp() => _sleeping = false;

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            _sleeping = false;
            if (mode == ForceMode2D.Impulse) _velocity += force / mass;
            else _acceleration += force / mass;
        }

        public void AddRelativeForce(Vector2 relativeForce, ForceMode2D mode = ForceMode2D.Force) =>
            AddForce((Vector2)transform.TransformDirection(relativeForce), mode);

        public void AddTorque(float torque, ForceMode2D mode = ForceMode2D.Force)
        {
            _sleeping = false;
            if (mode == ForceMode2D.Impulse) _angularVelocity += torque / inertia * Mathf.Rad2Deg;
            else _angularAcceleration += torque / inertia * Mathf.Rad2Deg;
        }

        /// <summary>
        /// Moves the body freely through every collider and never puts it to sleep on its own,
        /// unlike Unity; sleepMode, interpolation and collisionDetectionMode are kept but change
        /// nothing.
        /// </summary>
        internal void Step(float dt)
        {
            var a = _acceleration;
            var aa = _angularAcceleration;
            _acceleration = Vector2.zero;
            _angularAcceleration = 0;
            if (!simulated || isKinematic || _sleeping) return;

            var v = (_velocity + a * dt + Physics2D.gravity * gravityScale * dt) * (1f / (1f + drag * dt));
            var w = (_angularVelocity + aa * dt) * (1f / (1f + angularDrag * dt));
            if ((constraints & RigidbodyConstraints2D.FreezePositionX) != 0) v.x = 0;
            if ((constraints & RigidbodyConstraints2D.FreezePositionY) != 0) v.y = 0;
            if ((constraints & RigidbodyConstraints2D.FreezeRotation) != 0) w = 0;
            _velocity = v;
            _angularVelocity = w;

            position += v * dt;
            if (w != 0) rotation += w * dt;
        }
    }
}
