/*
 * Replaces the y field of a Vector2, Vector3, Vector4, Rect or Quaternion held in a Variable and
 * keeps its other fields. _targetType, not the Variable's data type, decides which typed value is
 * read and which SetValue overload writes it back, so the two must be set to match. Each branch
 * changes a local struct copy, and only the write-back makes the change visible.
 */
using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Sets the Y value of the data structure stored in the specified Variable.
    /// </summary>
    [Help("en", "Sets the Y value of the data structure stored in the specified Variable.")]
    [Help("es", "Modifica el valor Y de la estructura de datos guardada en la Variable especificada.")]
    [AddComponentMenu("")]
    public sealed class SetY : Action
    {
        public enum TargetType
        {
            Vector2,
            Vector3,
            Vector4,
            Rect,
            Quaternion,
        }

        [SerializeField] private Variable _variable;
        /// <summary>
        /// Defaults to Vector3.
        /// </summary>
        [SerializeField] private TargetType _targetType = TargetType.Vector3;
        [SerializeField] private float _value;
        [SerializeField] private Variable _valueVar;

        public float value
        {
            // Resolved once, inside whichever branch runs.
            get { return _valueVar.GetValue(_value); }
        }

        protected override void OnExecute()
        {
            // Check references.
            if (_variable == null)
            {
                return;
            }

            switch (_targetType)
            {
                // For example, a Vector2 of (5,6) with value 1 becomes (5,1).
                case TargetType.Vector2:
                {
                    // Get vector.
                    Vector2 vector = _variable.vector2Value;

                    // Set value.
                    vector.y = value;

                    // Apply value.
                    _variable.SetValue(vector);
                }
                break;
                case TargetType.Vector3:
                {
                    // Get vector.
                    Vector3 vector = _variable.vector3Value;

                    // Set value.
                    vector.y = value;

                    // Apply value.
                    _variable.SetValue(vector);
                }
                break;
                case TargetType.Vector4:
                {
                    // Get vector.
                    Vector4 vector = _variable.vector4Value;

                    // Set value.
                    vector.y = value;

                    // Apply value.
                    _variable.SetValue(vector);
                }
                break;
                // Setting Rect.y moves the rectangle without changing its height: (0,0,10,5) with
                // value 2 gives yMin 2 and yMax 7.
                case TargetType.Rect:
                {
                    // Get vector.
                    Rect vector = _variable.rectValue;

                    // Set value.
                    vector.y = value;

                    // Apply value.
                    _variable.SetValue(vector);
                }
                break;
                // Only y changes and nothing rescales the other fields, so a unit rotation stays
                // unit length only if the new y fits them.
                case TargetType.Quaternion:
                {
                    // Get vector.
                    Quaternion vector = _variable.quaternionValue;

                    // Set value.
                    vector.y = value;

                    // Apply value.
                    _variable.SetValue(vector);
                }
                break;
            }
        }
    }
}
