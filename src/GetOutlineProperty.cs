/*
 * Reads one of three Outline effect settings and writes it to the output variable. OnReset seeds
 * _source with the Outline on this GameObject. OnExecute resolves it through _sourceVar with that
 * field as the fallback and, when one is found, copies the property that _property picks.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GameFlow
{
    [AddComponentMenu("")]
    [Help("en", "Gets a property of the specified Outline component.")]
    [Help("es", "Lee una propiedad del componente Outline especificado.")]
    public sealed class GetOutlineProperty : Function
    {
        /// <summary>
        /// EffectColor yields a Color, EffectDistance a Vector2 and UseGraphicAlpha a bool, so the
        /// output receives a different type for each choice.
        /// </summary>
        public enum Property
        {
            EffectColor,
            EffectDistance,
            UseGraphicAlpha
        }

        [SerializeField] private Outline _source;
        [SerializeField] private Variable _sourceVar;
        [SerializeField] private Property _property;

        protected override void OnReset()
        {
            _source = gameObject.GetComponent<Outline>();
        }

        protected override void OnExecute()
        {
            Outline source = _sourceVar.GetComponent<Outline>(_source);
            if (source == null)
            {
                return;
            }
            switch (_property)
            {
                case Property.EffectColor:
                    _output.SetValue(source.effectColor);
                    break;

                case Property.EffectDistance:
                    _output.SetValue(source.effectDistance);
                    break;

                case Property.UseGraphicAlpha:
                    _output.SetValue(source.useGraphicAlpha);
                    break;
            }
        }
    }
}
