/*
 * Changes one axis of a Rigidbody2D's velocity, either replacing it or adding a scaled amount,
 * while the other axis keeps its value. Each setting comes from a serialized field or from an
 * optional Variable through its property. OnExecute gathers them before calling the static
 * Execute, which works on a copy of the velocity and assigns it back.
 */
using UnityEngine;
using System;

namespace GameFlow
{
    /// <summary>
    /// Sets the value of a component of the velocity of the specified Rigidbody2D.
    /// </summary>
    [Help("en", "Sets the value of a component of the velocity of the specified Rigidbody2D.")]
    [Help("es", "Modifica el valor de una componente de la velocidad del Rigidbody2D especificado.")]
    [AddComponentMenu("")]
    public sealed class SetVelocityComponent2D : Action
    {
        [SerializeField] private Rigidbody2D _target;
        [SerializeField] private Variable _targetVar;
        [SerializeField] private Vector2Component _component;
        [SerializeField] private Variable _componentVar;
        /// <summary>
        /// Starts at 1, like the multiplier, so a new action set to relative adds 1 per execution.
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

        public Rigidbody2D target
        {
            get { return _targetVar.GetComponent<Rigidbody2D>(_target); }
        }
        public Vector2Component component
        {
            get { return (Vector2Component)_componentVar.GetValue((Enum)_component); }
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
            _target = gameObject.GetComponent<Rigidbody2D>();
        }

        protected override void OnExecute()
        {
            Execute(target, component, value, relative, multiplier);
        }

        public static void Execute(Rigidbody2D rb2d, Vector2Component component, float value, bool relative, float multiplier)
        {
            // Check references.
            if (rb2d == null)
            {
                // With no body, nothing is read or written.
                return;
            }

            // Get velocity.
            Vector2 velocity = rb2d.velocity;

            // Set axis.
            switch (component)
            {
                // For example, with velocity.y at -2, value 4 and multiplier 2, relative mode
                // gives 6 and absolute mode gives 4; the axis that is not chosen is copied back
                // unchanged.
                case Vector2Component.X: velocity.x = relative ? velocity.x + value * multiplier : value; break;
                case Vector2Component.Y: velocity.y = relative ? velocity.y + value * multiplier : value; break;
            }

            // Apply.
            rb2d.velocity = velocity;
        }
    }
}
