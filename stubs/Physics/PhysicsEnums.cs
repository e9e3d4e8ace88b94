// Stand-in of the Unity engine, written from the callers in src/: the physics enums, with Unity's numeric values.
namespace UnityEngine
{
    public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }

    public enum ForceMode2D { Force = 0, Impulse = 1 }

    /// <summary>
    /// Empty here, though Unity names None, Interpolate and Extrapolate; a default value still
    /// reads 0.
    /// </summary>
    public enum RigidbodyInterpolation { }

    public enum RigidbodyInterpolation2D { }

    public enum CollisionDetectionMode { }

    public enum CollisionDetectionMode2D { }

    public enum RigidbodySleepMode2D { StartAwake = 1 }

    [System.Flags]
    public enum RigidbodyConstraints
    {
        FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
        FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezeRotation = 112
    }

    [System.Flags]
    public enum RigidbodyConstraints2D { FreezePositionX = 1, FreezePositionY = 2, FreezeRotation = 4 }

    [System.Flags]
    public enum CollisionFlags { Below = 4 }

    public enum JointLimitState2D { Inactive = 0 }

    public enum EffectorForceMode2D { }

    public enum EffectorSelection2D { Rigidbody = 0 }
}
