/*
 * Reads one axis of a 3D Rigidbody's velocity and writes it to the output as a single float, with
 * the axis picked by _component.
 */
using UnityEngine;

namespace GameFlow
{
    ///<summary>Gets a component of the velocity vector of the specified Rigidbody.</summary>
    [Help("en", "Gets a component of the velocity vector of the specified Rigidbody.")]
    [Help("es", "Lee una componente del vector de velocidad del Rigidbody especificado.")]
    [AddComponentMenu("")]
    public sealed class GetVelocityComponent : Function
    {
        [SerializeField] private Rigidbody _source;
        [SerializeField] private Variable _sourceVar;
        /// <summary>
        /// Picks the axis that the switch in OnExecute reads.
        /// </summary>
        [SerializeField] private Vector3Component _component;

        protected override void OnReset()
        {
            // Defaults the source to the Rigidbody on this GameObject, or null if there is none.
            _source = gameObject.GetComponent<Rigidbody>();
        }

        protected override void OnExecute()
        {
            // The variable takes precedence; the direct field is used when no variable is set.
            Rigidbody source = _sourceVar.GetComponent<Rigidbody>(_source);

            // If no body is found, the method returns before the output is touched.
            if (source == null) return;

            switch (_component)
            {
                case Vector3Component.X:
                    // Example: a velocity of (1.5, -9.8, 0) with X selected writes 1.5.
                    _output.SetValue(source.velocity.x);
                    break;

                case Vector3Component.Y:
                    _output.SetValue(source.velocity.y);
                    break;

                case Vector3Component.Z:
                    _output.SetValue(source.velocity.z);
                    break;
            }
        }
    }
}
