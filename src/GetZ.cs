/*
 * Writes the Z component of a Vector3, Vector4 or Quaternion, read from _valueVar, as a float. The
 * type is chosen by _sourceType.
 */
using UnityEngine;

namespace GameFlow
{
    ///<summary>Gets the Z component of the specified data structure.</summary>
    [Help("en", "Gets the Z component of the specified data structure.")]
    [Help("es", "Devuelve la componente Z de la estructura de datos especificada.")]
    [AddComponentMenu("")]
    public sealed class GetZ : Function
    {
        public enum SourceType
        {
            Vector3,
            Vector4,
            Quaternion
        }

        [SerializeField] private Variable _valueVar;
        /// <summary>
        /// A new instance reads a Vector3.
        /// </summary>
        [SerializeField] private SourceType _sourceType = SourceType.Vector3;

        protected override void OnExecute()
        {
            if (_output == null) return;

            // Each case passes that type's zero as the fallback value, then writes its z.
            switch (_sourceType)
            {
                case SourceType.Vector3:
                    Vector3 vector = _valueVar.GetValue(Vector3.zero);
                    // Example: a stored (1, 2, 3) writes 3.
                    _output.SetValue(vector.z);
                    break;

                case SourceType.Vector4:
                    Vector4 vector4 = _valueVar.GetValue(Vector4.zero);
                    _output.SetValue(vector4.z);
                    break;

                case SourceType.Quaternion:
                    Quaternion quaternion = _valueVar.GetValue(QuaternionExt.zero);
                    // Quaternion.z is part of the vector component, not a rotation angle.
                    _output.SetValue(quaternion.z);
                    break;
            }
        }
    }
}
