/*
 * Reads one global physics setting and writes it to the output variable; _property chooses the
 * setting and defaults to Gravity. No component is involved, so OnReset is empty and OnExecute
 * reads the static Physics values directly.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("")]
    [Help("en", "Gets a property of the global Physics Settings.")]
    [Help("es", "Lee una propiedad de los ajustes globales de Física.")]
    public sealed class GetPhysicsProperty : Function
    {
        public enum Property
        {
            BounceThreshold,
            Gravity,
            DefaultSolverIterations
        }

        [SerializeField]
        private Property _property = Property.Gravity;

        protected override void OnReset()
        {
        }

        protected override void OnExecute()
        {
            switch (_property)
            {
                case Property.BounceThreshold:
                    _output.SetValue(Physics.bounceThreshold);
                    break;

                case Property.Gravity:
                    _output.SetValue(Physics.gravity);
                    break;

                // DefaultSolverIterations yields an int, while BounceThreshold yields a float and
                // Gravity a Vector3.
                case Property.DefaultSolverIterations:
                    _output.SetValue(Physics.defaultSolverIterations);
                    break;
            }
        }
    }
}
