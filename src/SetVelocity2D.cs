/*
 * Assigns a fixed or Variable-supplied velocity to a Rigidbody2D. OnExecute resolves the body and
 * the vector through their properties and passes them to the static Execute, which does nothing
 * when the body is null.
 */
using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Sets the velocity of the specified 2D object.
    /// </summary>
    [Help("en", "Sets the velocity of the specified 2D object.")]
    [Help("es", "Ajusta la velocidad del objeto 2D especificado.")]
    [AddComponentMenu("")]
    public sealed class SetVelocity2D : Action
    {
        /// <summary>
        /// Default body; OnReset fills it with the Rigidbody2D on this GameObject, and the target
        /// property passes it to _targetVar's GetComponent.
        /// </summary>
        [SerializeField] private Rigidbody2D _target;
        [SerializeField] private Variable _targetVar;
        [SerializeField] private Vector2 _velocity;
        [SerializeField] private Variable _velocityVar;

        public Rigidbody2D target
        {
            get { return _targetVar.GetComponent<Rigidbody2D>(_target); }
        }
        public Vector2 velocity
        {
            get { return _velocityVar.GetValue(_velocity); }
        }

        protected override void OnReset()
        {
            _target = gameObject.GetComponent<Rigidbody2D>();
        }

        protected override void OnExecute()
        {
            Execute(target, velocity);
        }

        public static void Execute(Rigidbody2D rb2d, Vector2 velocity)
        {
            // Check references.
            if (rb2d == null)
            {
                return;
            }

            // Both axes are replaced at once, so any current motion is overwritten.
            rb2d.velocity = velocity;
        }

        /// <summary>
        /// Responds to delegation only by calling Skip.
        /// </summary>
        protected override void OnDelegate()
        {
            Skip();
        }
    }
}
