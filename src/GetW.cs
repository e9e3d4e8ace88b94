/*
 * Writes the W component of a Vector4 or a Quaternion, read from _valueVar, as a float.
 * _sourceType decides which type is read.
 */
using UnityEngine;

namespace GameFlow
{
    ///<summary>Gets the W component of the specified data structure.</summary>
    [Help("en", "Gets the W component of the specified data structure.")]
    [Help("es", "Devuelve la componente W de la estructura de datos especificada.")]
    [AddComponentMenu("")]
    public sealed class GetW : Function
    {
        public enum SourceType
        {
            Vector4,
            Quaternion
        }

        [SerializeField] private Variable _valueVar;
        /// <summary>
        /// Decides which type is requested from the variable; a new instance reads a Vector4.
        /// </summary>
        [SerializeField] private SourceType _sourceType = SourceType.Vector4;

        protected override void OnExecute()
        {
            if (_output == null) return;

            switch (_sourceType)
            {
                case SourceType.Vector4:
                    // Vector4.zero is passed as the fallback value, and its w is 0.
                    Vector4 vector = _valueVar.GetValue(Vector4.zero);

                    _output.SetValue(vector.w);
                    break;

                case SourceType.Quaternion:
                    // QuaternionExt.zero is passed as the fallback for the quaternion case.
                    Quaternion quaternion = _valueVar.GetValue(QuaternionExt.zero);

                    // w is the scalar part of the quaternion, not an angle; the identity rotation
                    // has w equal to 1.
                    _output.SetValue(quaternion.w);
                    break;
            }
        }
    }
}
