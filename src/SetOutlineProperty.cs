/*
 * Assigns the outline colour, distance or alpha flag of a UI Outline, as selected by _property,
 * from the matching inspector field or from _valueVar. The Outline is resolved through _targetVar
 * with _target passed in, and the action returns without change when none is found. OnReset seeds
 * _target from this GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GameFlow
{
    [Help("en", "Sets a property of the specified Outline.")]
    [Help("es", "Modifica una propiedad del componente Outline especificado.")]
    [AddComponentMenu("")]
    public sealed class SetOutlineProperty : Action
    {
        /// <summary>
        /// The members have no explicit numbers, so reordering them changes what existing saved
        /// actions set.
        /// </summary>
        public enum Property
        {
            EffectColor,
            EffectDistance,
            UseGraphicAlpha
        }

        [SerializeField]
        Outline _target;

        [SerializeField]
        Variable _targetVar;

        [SerializeField]
        Property _property;

        [SerializeField]
        Color _effectColorValue;

        [SerializeField]
        Vector2 _effectDistanceValue;

        [SerializeField]
        bool _useGraphicAlphaValue;

        [SerializeField]
        Variable _valueVar;

        protected override void OnReset()
        {
            _target = gameObject.GetComponent<Outline>();
        }

        protected override void OnExecute()
        {
            var outline = _targetVar.GetComponent<Outline>(_target);
            if (outline == null)
                return;

            switch (_property)
                {
                case Property.EffectColor:
                    outline.effectColor = _valueVar.GetValue(_effectColorValue);
                    break;

                case Property.EffectDistance:
                    // effectDistance sets how far the outline extends along x and y.
                    outline.effectDistance = _valueVar.GetValue(_effectDistanceValue);
                    break;

                case Property.UseGraphicAlpha:
                    outline.useGraphicAlpha = _valueVar.GetValue(_useGraphicAlphaValue);
                    // When useGraphicAlpha is true, the outline's alpha is multiplied by the
                    // graphic's own alpha.
                    break;

                default:break;
            }
        }
    }
}
