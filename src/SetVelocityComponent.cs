/*
 * Changes one axis of a 3D Rigidbody's velocity, either replacing it or adding a scaled amount,
 * while the other axes keep their current values. Each setting comes from a serialized field or
 * from an optional Variable through its property. OnExecute gathers them all before calling the
 * static Execute, which can also be called directly.
 */
using UnityEngine;
using System;

namespace GameFlow
{
    /// <summary>
    /// Sets the value of a component of the velocity of the specified Rigidbody.
    /// </summary>
    [Help("en", "Sets the value of a component of the velocity of the specified Rigidbody.")]
    [Help("es", "Modifica el valor de una componente de la velocidad del Rigidbody especificado.")]
    [AddComponentMenu("")]
    public sealed class SetVelocityComponent : Action
    {
        [SerializeField] private Rigidbody _target;
        [SerializeField] private Variable _targetVar;
        [SerializeField] private Vector3Component _component;
        [SerializeField] private Variable _componentVar;
        /// <summary>
        /// Starts at 1, like the multiplier, so a new action set to relative adds 1 to the axis on
        /// each execution.
        /// </summary>
        [SerializeField] private float _value = 1.0f;
        [SerializeField] private Variable _valueVar;
        [SerializeField] private bool _relative;
        [SerializeField] private Variable _relativeVar;
        /// <summary>
        /// Scales value only in relative mode; absolute mode ignores it.
        /// </summary>
        [SerializeField] private float _multiplier = 1.0f;
        [SerializeField] private Variable _multiplierVar;

        public Rigidbody target
        {
            get { return _targetVar.GetComponent<Rigidbody>(_target); }
        }
        public Vector3Component component
        {
            get { return (Vector3Component)_componentVar.GetValue((Enum)_component); }
        }
        public float value
        {
            get { return _valueVar.GetValue(_value); }
        }
        public bool relative
        {
            get { return _relativeVar.GetValue(_relative); }
        }
        public float multiplier
        {
            get { return _multiplierVar.GetValue(_multiplier); }
        }

        protected override void OnReset()
        {
            _target = gameObject.GetComponent<Rigidbody>();
        }

        protected override void OnExecute()
        {
            Execute(target, component, value, relative, multiplier);
        }

        public static void Execute(Rigidbody rb, Vector3Component component, float value, bool relative, float multiplier)
        {
            // Check references.
            if (rb == null)
            {
                // With no body, nothing is read or written.
                return;
            }

            // Get velocity.
            Vector3 velocity = rb.velocity;

            // Set axis.
            switch (component)
            {
                // Relative mode adds value times multiplier to the current axis, and absolute mode
                // sets the axis to value alone. For example, with velocity.x at 3, value 2 and
                // multiplier 0.5, the result is 4 when relative and 2 when absolute.
                case Vector3Component.X: velocity.x = relative ? velocity.x + value * multiplier : value; break;
                case Vector3Component.Y: velocity.y = relative ? velocity.y + value * multiplier : value; break;
                case Vector3Component.Z: velocity.z = relative ? velocity.z + value * multiplier : value; break;
            }

            // Apply.
            rb.velocity = velocity;
        }
    }
}
