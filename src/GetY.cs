/*
 * Writes the Y component of a Vector2, Vector3, Vector4, Rect or Quaternion, read from _valueVar,
 * as a float. The type is chosen by _inputType.
 */
using UnityEngine;

namespace GameFlow
{
    ///<summary>Gets the Y component of the specified data structure.</summary>
    [Help("en", "Gets the Y component of the specified data structure.")]
    [Help("es", "Devuelve la componente Y de la estructura de datos especificada.")]
    [AddComponentMenu("")]
    public sealed class GetY : Function
    {
        public enum SourceType
        {
            Vector2,
            Vector3,
            Vector4,
            Rect,
            Quaternion
        }

        [SerializeField] private Variable _valueVar;
        /// <summary>
        /// A new instance reads a Vector3.
        /// </summary>
        [SerializeField] private SourceType _inputType = SourceType.Vector3;

        protected override void OnExecute()
        {
            if (_output == null) return;

            // Each case requests the chosen type with that type's zero as the fallback, then
            // writes its y.
            switch (_inputType)
            {
                case SourceType.Vector2:
                    Vector2 vector2 = _valueVar.GetValue(Vector2.zero);
                    _output.SetValue(vector2.y);
                    break;

                case SourceType.Vector3:
                    Vector3 vector3 = _valueVar.GetValue(Vector3.zero);
                    // Example: a stored (1, 2, 3) writes 2.
                    _output.SetValue(vector3.y);
                    break;

                case SourceType.Vector4:
                    Vector4 vector4 = _valueVar.GetValue(Vector4.zero);
                    _output.SetValue(vector4.y);
                    break;

                case SourceType.Rect:
                    Rect rect = _valueVar.GetValue(RectExt.zero);
                    // Rect.y is the y of the rectangle's position (its yMin), not its height.
                    _output.SetValue(rect.y);
                    break;

                case SourceType.Quaternion:
                    Quaternion quaternion = _valueVar.GetValue(QuaternionExt.zero);
                    // Quaternion.y is part of the vector component, not an angle.
                    _output.SetValue(quaternion.y);
                    break;
            }
        }
    }
}
