/*
 * Replaces a single axis of a Vector2, Vector3 or Vector4 held in a Variable and leaves the other
 * axes as they were. The axis and the new number come from properties that read through optional
 * Variables. OnExecute reads the stored vector, changes one field of that local copy and writes
 * the whole vector back with SetValue. Variables of any other data type are left alone.
 */
using UnityEngine;
using System;

namespace GameFlow
{
    /// <summary>
    /// Sets the value of a component of the vector stored in the specified Variable.
    /// </summary>
    [Help("en", "Sets the value of a component of the vector stored in the specified Variable.")]
    [Help("es", "Modifica una de las componentes del vector guardado en la Variable especificada.")]
    [AddComponentMenu("")]
    public sealed class SetVectorComponent : Action
    {
        [SerializeField] private Variable _variable;
        /// <summary>
        /// Axis choice covering X to W; which members take effect depends on the Variable's vector
        /// size.
        /// </summary>
        [SerializeField] private Vector4Component _component;
        [SerializeField] private Variable _componentVar;
        [SerializeField] private float _value;
        [SerializeField] private Variable _valueVar;

        public Vector4Component component
        {
            // Boxed to Enum so _componentVar's enum overload of GetValue is used, then cast back
            // to Vector4Component.
            get { return (Vector4Component)_componentVar.GetValue((Enum)_component); }
        }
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

            // Check type.
            switch (_variable.dataType)
            {
                // Vectors are structs, so this read gives a copy; without the SetValue call below,
                // the change would never reach the Variable.
                case DataType.Vector2:
                    {
                        // Get value.
                        Vector2 vector = _variable.vector2Value;

                        // Apply changes.
                        switch (component)
                        {
                            // Z and W have no case here, so choosing them for a Vector2 writes the
                            // vector back unchanged.
                            case Vector4Component.X: vector.x = value; break;
                            case Vector4Component.Y: vector.y = value; break;
                        }

                        // Apply value.
                        _variable.SetValue(vector);
                    }
                    break;
                case DataType.Vector3:
                    {
                        // Get value.
                        Vector3 vector = _variable.vector3Value;

                        // Apply changes.
                        switch (component)
                        {
                            // W has no case for a Vector3, so choosing it keeps every axis as it
                            // was.
                            case Vector4Component.X: vector.x = value; break;
                            case Vector4Component.Y: vector.y = value; break;
                            case Vector4Component.Z: vector.z = value; break;
                        }

                        // Apply value.
                        _variable.SetValue(vector);
                    }
                    break;
                case DataType.Vector4:
                    {
                        // Get value.
                        Vector4 vector = _variable.vector4Value;

                        // Apply changes.
                        switch (component)
                        {
                            // All four axes are reachable only for Vector4; for example (1,2,3,4)
                            // with W and value 9 becomes (1,2,3,9).
                            case Vector4Component.X: vector.x = value; break;
                            case Vector4Component.Y: vector.y = value; break;
                            case Vector4Component.Z: vector.z = value; break;
                            case Vector4Component.W: vector.w = value; break;
                        }

                        // Apply value.
                        _variable.SetValue(vector);
                    }
                    break;
            }
        }
    }
}
