// Stand-in of the Unity engine, written from the callers in src/: the 2D effectors keep their settings and do not
// push the bodies; an enabled constant force pushes the body on its object at each physics step.
namespace UnityEngine
{
    public class Effector2D : Behaviour
    {
        public bool useColliderMask { get; set; }
        public int colliderMask { get; set; } = -1;
    }

    public class AreaEffector2D : Effector2D
    {
        public float forceAngle { get; set; }
        public bool useGlobalAngle { get; set; }
        public float forceMagnitude { get; set; }
        public float forceVariation { get; set; }
        public float drag { get; set; }
        public float angularDrag { get; set; }
        public EffectorSelection2D forceTarget { get; set; } = EffectorSelection2D.Rigidbody;
    }

    public class PointEffector2D : Effector2D
    {
        public float forceMagnitude { get; set; }
        public float forceVariation { get; set; }
        public float distanceScale { get; set; } = 1f;
        public float drag { get; set; }
        public float angularDrag { get; set; }
        public EffectorSelection2D forceSource { get; set; } = EffectorSelection2D.Rigidbody;
        public EffectorSelection2D forceTarget { get; set; } = EffectorSelection2D.Rigidbody;
        public EffectorForceMode2D forceMode { get; set; }
    }

    public class PlatformEffector2D : Effector2D
    {
        public bool useOneWay { get; set; } = true;
        public bool useSideBounce { get; set; }
        public bool useSideFriction { get; set; }
        public float sideArc { get; set; } = 1f;
    }

    public class SurfaceEffector2D : Effector2D
    {
        public float speed { get; set; }
        public float speedVariation { get; set; }
        public float forceScale { get; set; } = 0.1f;
        public bool useContactForce { get; set; }
        public bool useFriction { get; set; } = true;
        public bool useBounce { get; set; } = true;
    }

    public class ConstantForce : Behaviour
    {
        public Vector3 force { get; set; }
        public Vector3 relativeForce { get; set; }
        public Vector3 torque { get; set; }
        public Vector3 relativeTorque { get; set; }

        internal static void Push(Rigidbody body)
        {
            var c = body.GetComponent<ConstantForce>();
            if (c == null || !c.enabled) return;
            body.AddForce(c.force);
            body.AddRelativeForce(c.relativeForce);
            body.AddTorque(c.torque);
            body.AddRelativeTorque(c.relativeTorque);
        }
    }

    public class ConstantForce2D : Behaviour
    {
        public Vector2 force { get; set; }
        public Vector2 relativeForce { get; set; }
        public float torque { get; set; }

        internal static void Push(Rigidbody2D body)
        {
            var c = body.GetComponent<ConstantForce2D>();
            if (c == null || !c.enabled) return;
            body.AddForce(c.force);
            body.AddRelativeForce(c.relativeForce);
            body.AddTorque(c.torque);
        }
    }
}
