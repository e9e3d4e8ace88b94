/*
 * Reads one property of a PointEffector2D and writes it to the output variable. OnReset seeds
 * _source with the effector on this GameObject. OnExecute resolves it through _sourceVar with that
 * field as the fallback and returns without writing when none is found. Otherwise it copies the
 * member that _property names.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("")]
    [Help("en", "Gets a property of the specified PointEffector2D component.")]
    [Help("es", "Lee una propiedad del componente PointEffector2D especificado.")]
    public sealed class GetPointEffector2DProperty : Function
    {
        /// <summary>
        /// Each member reads the effector property of the same name. Drag, AngularDrag,
        /// DistanceScale, ForceMagnitude and ForceVariation are floats, ColliderMask is an int
        /// layer mask and UseColliderMask is a bool. ForceMode, ForceSource and ForceTarget are
        /// enum values, so the output receives a different type for each choice.
        /// </summary>
        public enum Property
        {
            AngularDrag,
            ColliderMask,
            DistanceScale,
            Drag,
            ForceMagnitude,
            ForceMode,
            ForceSource,
            ForceTarget,
            ForceVariation,
            UseColliderMask
        }

        [SerializeField] private PointEffector2D _source;
        [SerializeField] private Variable _sourceVar;
        [SerializeField] private Property _property;

        protected override void OnReset()
        {
            _source = gameObject.GetComponent<PointEffector2D>();
        }

        protected override void OnExecute()
        {
            PointEffector2D source = _sourceVar.GetComponent<PointEffector2D>(_source);
            if (source == null)
            {
                return;
            }

            switch (_property)
            {
                case Property.AngularDrag:
                    _output.SetValue(source.angularDrag);
                    break;

                case Property.ColliderMask:
                    _output.SetValue(source.colliderMask);
                    break;

                case Property.DistanceScale:
                    _output.SetValue(source.distanceScale);
                    break;

                case Property.Drag:
                    _output.SetValue(source.drag);
                    break;

                case Property.ForceMagnitude:
                    _output.SetValue(source.forceMagnitude);
                    break;

                case Property.ForceMode:
                    _output.SetValue(source.forceMode);
                    break;

                case Property.ForceSource:
                    _output.SetValue(source.forceSource);
                    break;

                case Property.ForceTarget:
                    _output.SetValue(source.forceTarget);
                    break;

                case Property.ForceVariation:
                    // forceVariation is the range of random variation around forceMagnitude,
                    // written as stored.
                    _output.SetValue(source.forceVariation);
                    break;

                case Property.UseColliderMask:
                    _output.SetValue(source.useColliderMask);
                    break;
            }
        }
    }
}
