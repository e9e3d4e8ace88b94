/*
 * Reads one property of a PlatformEffector2D and writes it to the output variable. OnReset seeds
 * _source with the effector on this GameObject. OnExecute resolves it through _sourceVar with that
 * field as the fallback and copies the selected property. When nothing resolves, the output stays
 * as it was.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("")]
    [Help("en", "Gets a property of the specified PlatformEffector2D component.")]
    [Help("es", "Lee una propiedad del componente PlatformEffector2D especificado.")]
    public sealed class GetPlatformEffector2DProperty : Function
    {
        /// <summary>
        /// The members share the effector's property names except SideAngleVariance, which reads
        /// sideArc. ColliderMask yields an int layer mask, and the Use members yield bool values.
        /// </summary>
        public enum Property
        {
            ColliderMask,
            SideAngleVariance,
            UseColliderMask,
            UseOneWay,
            UseSideBounce,
            UseSideFriction
        }

        [SerializeField] private PlatformEffector2D _source;
        [SerializeField] private Variable _sourceVar;
        [SerializeField] private Property _property;

        protected override void OnReset()
        {
            _source = gameObject.GetComponent<PlatformEffector2D>();
        }

        protected override void OnExecute()
        {
            PlatformEffector2D source = _sourceVar.GetComponent<PlatformEffector2D>(_source);
            if (source == null)
            {
                return;
            }

            switch (_property)
            {
                case Property.ColliderMask:
                    _output.SetValue(source.colliderMask);
                    break;

                case Property.SideAngleVariance:
                    // sideArc is the arc angle, in degrees, that defines the platform's sides.
                    _output.SetValue(source.sideArc);
                    break;

                case Property.UseColliderMask:
                    _output.SetValue(source.useColliderMask);
                    break;

                case Property.UseOneWay:
                    _output.SetValue(source.useOneWay);
                    break;

                case Property.UseSideBounce:
                    _output.SetValue(source.useSideBounce);
                    break;

                case Property.UseSideFriction:
                    _output.SetValue(source.useSideFriction);
                    break;
            }
        }
    }
}
