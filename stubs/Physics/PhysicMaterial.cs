// Stand-in of the Unity engine, written from the callers in src/: physics materials are only held and passed around.
namespace UnityEngine
{
    public class PhysicMaterial : Object { }

    public class PhysicsMaterial2D : Object { }
}
