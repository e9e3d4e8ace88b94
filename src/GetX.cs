/*
 * Writes the X component of a Vector2, Vector3, Vector4, Rect or Quaternion, read from _valueVar,
 * as a float. _inputType decides which type is requested.
 */
using UnityEngine;

namespace GameFlow
{
    ///<summary>Gets the X component of the data structure stored in the specified Variable.</summary>
    [Help("en", "Gets the X component of the data structure stored in the specified Variable.")]
    [Help("es", "Devuelve la componente X de la estructura de datos especificada.")]
    [AddComponentMenu("")]
    public sealed class GetX : Function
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

            // Each case asks _valueVar for the chosen type, passes that type's zero as the
            // fallback, and writes its x.
            switch (_inputType)
            {
                case SourceType.Vector2:
                    Vector2 vector2 = _valueVar.GetValue(Vector2.zero);
                    // Example: a stored (3, 4) writes 3.
                    _output.SetValue(vector2.x);
                    break;

                case SourceType.Vector3:
                    Vector3 vector3 = _valueVar.GetValue(Vector3.zero);
                    _output.SetValue(vector3.x);
                    break;

                case SourceType.Vector4:
                    Vector4 vector4 = _valueVar.GetValue(Vector4.zero);
                    _output.SetValue(vector4.x);
                    break;

                case SourceType.Rect:
                    Rect rect = _valueVar.GetValue(RectExt.zero);
                    // Rect.x is the x of the rectangle's position (its xMin), not its width.
                    _output.SetValue(rect.x);
                    break;

                case SourceType.Quaternion:
                    Quaternion quaternion = _valueVar.GetValue(QuaternionExt.zero);
                    // Quaternion.x is part of the vector component, not an Euler angle; the
                    // identity rotation gives 0.
                    _output.SetValue(quaternion.x);
                    break;
            }
        }
    }
}
