/*
 * Reads one chosen property of a SurfaceEffector2D and writes it to the function's output. The
 * effector comes from `_sourceVar.GetComponent`, given the inspector-assigned `_source`, and
 * `OnReset` prefills `_source` from the same GameObject. A null or destroyed effector ends
 * execution before anything is written.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Gets a property of the specified SurfaceEffector2D component.")]
    [Help("es", "Lee una propiedad del componente SurfaceEffector2D especificado.")]
    [AddComponentMenu("")]
    public sealed class GetSurfaceEffector2DProperty : Function
    {
        /// <summary>
        /// Unity stores the chosen member as its integer value, so reordering these members would
        /// change which property existing saved functions read.
        /// </summary>
        public enum Property
        {
            ColliderMask,
            ForceScale,
            Speed,
            SpeedVariation,
            UseBounce,
            UseColliderMask,
            UseContactForce,
            UseFriction,
        }

        [SerializeField]
        private SurfaceEffector2D _source = null;
        [SerializeField]
        private Variable _sourceVar = null;
        [SerializeField]
        private Property _property = Property.ColliderMask;

        protected override void OnReset()
        {
            _source = gameObject.GetComponent<SurfaceEffector2D>();
        }

        protected override void OnExecute()
        {
            var src = _sourceVar.GetComponent<SurfaceEffector2D>(_source);
            if (src == null)
            {
                return;
            }
            switch (_property)
            {
                case Property.ColliderMask:
                    // `colliderMask` is an int layer bit mask. It only limits which colliders are
                    // affected when `useColliderMask` is true.
                    _output.SetValue(src.colliderMask);
                    break;
                case Property.ForceScale:
                    // `forceScale` is a 0 to 1 factor that scales the force the effector applies
                    // toward the target speed.
                    _output.SetValue(src.forceScale);
                    break;
                case Property.Speed:
                    _output.SetValue(src.speed);
                    break;
                case Property.SpeedVariation:
                    // `speedVariation` is the maximum random amount added to `speed` when the
                    // effector applies force.
                    _output.SetValue(src.speedVariation);
                    break;
                case Property.UseBounce:
                    _output.SetValue(src.useBounce);
                    break;
                case Property.UseColliderMask:
                    _output.SetValue(src.useColliderMask);
                    break;
                case Property.UseContactForce:
                    _output.SetValue(src.useContactForce);
                    break;
                case Property.UseFriction:
                    _output.SetValue(src.useFriction);
                    break;
            }
        }
    }
}
