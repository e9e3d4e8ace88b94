// Stand-in of the Unity engine, written from the callers in src/.
namespace UnityEngine
{
    public struct LayerMask
    {
        int mask;

        public static implicit operator int(LayerMask m) => m.mask;
        public static implicit operator LayerMask(int i) => new LayerMask { mask = i };
    }
}
