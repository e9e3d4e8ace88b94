/*
 * Replaces the w component of a Vector4 or Quaternion stored in a Variable and keeps x, y and z.
 * _targetType, not the Variable's data type, fixes which typed value is read and which SetValue
 * overload writes it back, so the two must agree. The new number comes from _value through the
 * optional _valueVar.
 */
using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Sets the W value of the data structure stored in the specified Variable.
    /// </summary>
    [Help("en", "Sets the W value of the data structure stored in the specified Variable.")]
    [Help("es", "Modifica el valor W de la estructura de datos guardada en la Variable especificada.")]
    [AddComponentMenu("")]
    public sealed class SetW : Action
    {
        public enum TargetType
        {
            Vector4,
            Quaternion,
        }

        [SerializeField] private Variable _variable;
        /// <summary>
        /// Defaults to Vector4.
        /// </summary>
        [SerializeField] private TargetType _targetType = TargetType.Vector4;
        [SerializeField] private float _value;
        [SerializeField] private Variable _valueVar;

        public float value
        {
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
                // The struct is read as a copy, changed, then written back; for example (1,2,3,4)
                // with value 0 becomes (1,2,3,0).
                case TargetType.Vector4:
                {
                    // Get vector.
                    Vector4 vector = _variable.vector4Value;

                    // Set value.
                    vector.w = value;

                    // Apply value.
                    _variable.SetValue(vector);
                }
                break;
                // w is written as given and nothing rescales the other fields, so a unit
                // quaternion stays unit length only if the new w fits its x, y and z.
                case TargetType.Quaternion:
                {
                    // Get vector.
                    Quaternion vector = _variable.quaternionValue;

                    // Set value.
                    vector.w = value;

                    // Apply value.
                    _variable.SetValue(vector);
                }
                break;
            }
        }
    }
}
