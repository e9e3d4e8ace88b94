// Stand-in of the Unity engine, written from the callers in src/.
namespace UnityEngine
{
    public struct LayerMask
    {
        // Unity's built-in layer names; the others are unnamed.
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

        int mask;

        public static implicit operator int(LayerMask m) => m.mask;
        public static implicit operator LayerMask(int i) => new LayerMask { mask = i };

        public static string LayerToName(int layer) => layer >= 0 && layer < names.Length ? names[layer] : "";

        public static int NameToLayer(string name)
        {
            if (string.IsNullOrEmpty(name)) return -1;
            return System.Array.IndexOf(names, name);
        }
    }
}
