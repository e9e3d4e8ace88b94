/*
 * Assigns a fixed or Variable-supplied velocity to a 3D Rigidbody. OnExecute resolves the body and
 * the vector through their properties and passes them to the static Execute, which does nothing
 * when the body is null.
 */
using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Sets the velocity of the specified object.
    /// </summary>
    [Help("en", "Sets the velocity of the specified object.")]
    [Help("es", "Ajusta la velocidad del objeto especificado.")]
    [AddComponentMenu("")]
    public sealed class SetVelocity : Action
    {
        /// <summary>
        /// Default body; OnReset fills it with the Rigidbody on this GameObject, and the target
        /// property passes it to _targetVar's GetComponent.
        /// </summary>
        [SerializeField] private Rigidbody _target;
        [SerializeField] private Variable _targetVar;
        [SerializeField] private Vector3 _velocity;
        [SerializeField] private Variable _velocityVar;

        public Rigidbody target
        {
            get { return _targetVar.GetComponent<Rigidbody>(_target); }
        }
        public Vector3 velocity
        {
            get { return _velocityVar.GetValue(_velocity); }
        }

        protected override void OnReset()
        {
            _target = gameObject.GetComponent<Rigidbody>();
        }

        protected override void OnExecute()
        {
            Execute(target, velocity);
        }

        public static void Execute(Rigidbody rb, Vector3 velocity)
        {
            // Check references.
            if (rb == null)
            {
                return;
            }

            // The whole vector is replaced, so the motion on every axis is overwritten at once.
            rb.velocity = velocity;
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
