// Stand-in of the Unity engine, written from the callers in src/: a plain body that Physics.Simulate moves by its
// velocity (with gravity and drag) and turns by its angular velocity; forces change the velocity by mass and ForceMode.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        Vector3 _velocity, _angularVelocity, _acceleration, _angularAcceleration;
        bool _sleeping;

        public float mass { get; set; } = 1f;
        public float drag { get; set; }
        public float angularDrag { get; set; } = 0.05f;
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }
        public bool detectCollisions { get; set; } = true;
        public float maxAngularVelocity { get; set; } = 7f;
        public int solverIterations { get; set; } = 6;
        /// <summary>
        /// centerOfMass stays at the origin and inertiaTensor at (1,1,1) unless set, while Unity
        /// works both out from the attached colliders.
        /// </summary>
        public Vector3 centerOfMass { get; set; }
        public Vector3 worldCenterOfMass => transform.TransformPoint(centerOfMass);
        public Vector3 inertiaTensor { get; set; } = Vector3.one;
        public Quaternion inertiaTensorRotation { get; set; } = Quaternion.identity;
        public RigidbodyInterpolation interpolation { get; set; }
        public CollisionDetectionMode collisionDetectionMode { get; set; }
        public RigidbodyConstraints constraints { get; set; }

        public bool freezeRotation
        {
            get => (constraints & RigidbodyConstraints.FreezeRotation) == RigidbodyConstraints.FreezeRotation;
            set => constraints = value ? constraints | RigidbodyConstraints.FreezeRotation : constraints & ~RigidbodyConstraints.FreezeRotation;
        }

        public Vector3 velocity { get => _velocity; set { _velocity = value; _sleeping = false; } }
        public Vector3 angularVelocity { get => _angularVelocity; set { _angularVelocity = value; _sleeping = false; } }
        public Vector3 position { get => transform.position; set => transform.position = value; }
        public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }

        public void Sleep() { _sleeping = true; _velocity = _angularVelocity = Vector3.zero; }
        public void WakeUp() => _sleeping = false;
        public bool IsSleeping() => _sleeping;

        // The mass is the density times the volume of the colliders on the body, each taken as its world box
        // (a sphere as the ball in it); with no collider the mass is left as it is.
        public void SetDensity(float density)
        {
            float volume = 0f;
            foreach (var c in Object.FindObjectsOfType<Collider>())
                if (c.attachedRigidbody == this)
                {
                    var size = c.bounds.size;
                    volume += size.x * size.y * size.z * (c is SphereCollider ? Mathf.PI / 6f : 1f);
                }
            if (volume > 0f) mass = density * volume;
        }

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            _sleeping = false;
            switch (mode)
            {
                case ForceMode.Force: _acceleration += force / mass; break;
                case ForceMode.Acceleration: _acceleration += force; break;
                case ForceMode.Impulse: _velocity += force / mass; break;
                case ForceMode.VelocityChange: _velocity += force; break;
            }
        }

        public void AddRelativeForce(Vector3 force, ForceMode mode = ForceMode.Force) => AddForce(transform.TransformDirection(force), mode);

        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
        {
            _sleeping = false;
            var byInertia = new Vector3(torque.x / inertiaTensor.x, torque.y / inertiaTensor.y, torque.z / inertiaTensor.z);
            switch (mode)
            {
                case ForceMode.Force: _angularAcceleration += byInertia; break;
                case ForceMode.Acceleration: _angularAcceleration += torque; break;
                case ForceMode.Impulse: _angularVelocity += byInertia; break;
                case ForceMode.VelocityChange: _angularVelocity += torque; break;
            }
        }

        public void AddRelativeTorque(Vector3 torque, ForceMode mode = ForceMode.Force) => AddTorque(transform.TransformDirection(torque), mode);

        /// <summary>
        /// Moves the body freely through every collider and never puts it to sleep on its own,
        /// unlike Unity, whose bodies collide and fall asleep when nearly still; detectCollisions,
        /// solverIterations, interpolation and collisionDetectionMode are kept but change nothing
        /// here.
        /// </summary>
        internal void Step(float dt)
        {
            var a = _acceleration;
            var aa = _angularAcceleration;
            _acceleration = _angularAcceleration = Vector3.zero;
            if (isKinematic || _sleeping) return;

            var v = _velocity + a * dt;
            if (useGravity) v += Physics.gravity * dt;
            v *= 1f / (1f + drag * dt);
            var w = (_angularVelocity + aa * dt) * (1f / (1f + angularDrag * dt));
            if (w.magnitude > maxAngularVelocity) w = w.normalized * maxAngularVelocity;

            var c = constraints;
            if ((c & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0;
            if ((c & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0;
            if ((c & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0;
            if ((c & RigidbodyConstraints.FreezeRotationX) != 0) w.x = 0;
            if ((c & RigidbodyConstraints.FreezeRotationY) != 0) w.y = 0;
            if ((c & RigidbodyConstraints.FreezeRotationZ) != 0) w.z = 0;
            _velocity = v;
            _angularVelocity = w;

            transform.position += v * dt;
            if (w != Vector3.zero)
                transform.rotation = Quaternion.AngleAxis(w.magnitude * dt * Mathf.Rad2Deg, w.normalized) * transform.rotation;
        }
    }
}
