// Stand-in of the Unity engine, written from the callers in src/.
namespace UnityEngine
{
    // Nothing reads a matrix's elements: it keeps the translation, rotation and scale it was made of.
    public struct Matrix4x4
    {
        Vector3 _position, _scale;
        Quaternion _rotation;

        public static Matrix4x4 identity => TRS(Vector3.zero, Quaternion.identity, Vector3.one);

        public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) => new Matrix4x4 { _position = pos, _rotation = q, _scale = s };
    }
}
