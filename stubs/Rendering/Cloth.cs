// Stand-in of the Unity engine, written from the callers in src/.
namespace UnityEngine
{
    public sealed class Cloth : Component
    {
        public bool enabled { get; set; } = true;
    }

    public sealed class Avatar : Object
    {
    }
}
