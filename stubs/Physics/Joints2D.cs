// Stand-in of the Unity engine, written from the callers in src/: the 2D joints keep their settings; they do not act
// on the bodies, and what the engine would measure (reaction, joint angle, speed, translation) reads zero.
namespace UnityEngine
{
    public struct JointMotor2D
    {
        public float motorSpeed { get; set; }
        public float maxMotorTorque { get; set; }
    }

    public struct JointAngleLimits2D
    {
        public float min { get; set; }
        public float max { get; set; }
    }

    public struct JointTranslationLimits2D
    {
        public float min { get; set; }
        public float max { get; set; }
    }

    public struct JointSuspension2D
    {
        public float dampingRatio { get; set; }
        public float frequency { get; set; }
        public float angle { get; set; }
    }

    public class Joint2D : Behaviour
    {
        public Rigidbody2D connectedBody { get; set; }
        public bool enableCollision { get; set; }
        /// <summary>
        /// No code here breaks a joint: reactionForce and reactionTorque are fixed at zero, so a
        /// finite breakForce or breakTorque never breaks it, where Unity breaks the joint and sends
        /// OnJointBreak2D once the reaction passes the limit.
        /// </summary>
        public float breakForce { get; set; } = float.PositiveInfinity;
        public float breakTorque { get; set; } = float.PositiveInfinity;
        public Vector2 reactionForce => Vector2.zero;
        public float reactionTorque => 0f;
    }

    public class AnchoredJoint2D : Joint2D
    {
        public Vector2 anchor { get; set; }
        public Vector2 connectedAnchor { get; set; }
        public bool autoConfigureConnectedAnchor { get; set; } = true;
    }

    public class DistanceJoint2D : AnchoredJoint2D
    {
        public float distance { get; set; } = 1f;
        public bool autoConfigureDistance { get; set; } = true;
    }

    public class FixedJoint2D : AnchoredJoint2D
    {
        public float dampingRatio { get; set; }
        public float frequency { get; set; }
        public float referenceAngle => 0f;
    }

    public class FrictionJoint2D : AnchoredJoint2D
    {
        public float maxForce { get; set; } = 1f;
        public float maxTorque { get; set; } = 1f;
    }

    public class HingeJoint2D : AnchoredJoint2D
    {
        public bool useMotor { get; set; }
        public bool useLimits { get; set; }
        public JointMotor2D motor { get; set; }
        public JointAngleLimits2D limits { get; set; }
        /// <summary>
        /// Fixed at Inactive even when useLimits is set and the angle is at a limit, where Unity
        /// reports the lower or upper limit as reached.
        /// </summary>
        public JointLimitState2D limitState => JointLimitState2D.Inactive;
        public float referenceAngle => 0f;
        public float jointAngle => 0f;
        public float jointSpeed => 0f;
    }

    public class RelativeJoint2D : Joint2D
    {
        public float maxForce { get; set; } = 10000f;
        public float maxTorque { get; set; } = 10000f;
        public float correctionScale { get; set; } = 0.3f;
        public bool autoConfigureOffset { get; set; } = true;
        public Vector2 linearOffset { get; set; }
        public float angularOffset { get; set; }
        public Vector2 target => Vector2.zero;
    }

    public class SliderJoint2D : AnchoredJoint2D
    {
        public bool autoConfigureAngle { get; set; } = true;
        public float angle { get; set; }
        public bool useMotor { get; set; }
        public bool useLimits { get; set; }
        public JointMotor2D motor { get; set; }
        public JointTranslationLimits2D limits { get; set; }
        public JointLimitState2D limitState => JointLimitState2D.Inactive;
        public float referenceAngle => 0f;
        public float jointTranslation => 0f;
        public float jointSpeed => 0f;
    }

    public class SpringJoint2D : AnchoredJoint2D
    {
        public bool autoConfigureDistance { get; set; } = true;
        public float distance { get; set; } = 1f;
        public float dampingRatio { get; set; }
        public float frequency { get; set; } = 1f;
    }

    public class TargetJoint2D : Joint2D
    {
        public Vector2 anchor { get; set; }
        public Vector2 target { get; set; }
        public bool autoConfigureTarget { get; set; } = true;
        public float maxForce { get; set; } = 1000f;
        public float dampingRatio { get; set; } = 1f;
        public float frequency { get; set; } = 5f;
    }

    public class WheelJoint2D : AnchoredJoint2D
    {
        public JointSuspension2D suspension { get; set; } = new JointSuspension2D { dampingRatio = 0.7f, frequency = 2f, angle = 90f };
        public bool useMotor { get; set; }
        public JointMotor2D motor { get; set; }
        public float jointTranslation => 0f;
        public float jointLinearSpeed => 0f;
        public float jointSpeed => 0f;
        public float jointAngle => 0f;
    }
}
