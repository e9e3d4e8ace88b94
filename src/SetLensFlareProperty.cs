/*
 * This action writes one LensFlare member, chosen by _property, on a component resolved from
 * _targetVar and _target. OnReset fills _target with the LensFlare on the same GameObject, and
 * OnExecute ends without changes when no component resolves. Each case reads its new value through
 * _valueVar from the serialized field of matching type.
 */
using UnityEngine;

namespace GameFlow
{
    // Properties ____________________________________________________________________
    [Help("en", "Sets a property of the specified LensFlare.")]
    [Help("es", "Modifica una propiedad del componente LensFlare especificado.")]
    [AddComponentMenu("")]
    public sealed class SetLensFlareProperty : Action
    {
        public enum Property
        {
            Brightness,
            Color,
            FadeSpeed,
            Flare
        }
        [SerializeField]
        private LensFlare _target;
        [SerializeField]
        private Variable _targetVar;
        [SerializeField]
        private Property _property;
        [SerializeField]       
        private float _brightnessValue;
        [SerializeField]       
        private Color _colorValue;
        [SerializeField]
        private float _fadeSpeedValue;
        [SerializeField]       
        private Flare _flareValue;
        [SerializeField]
        private Variable _valueVar;

        protected override void OnReset()
        {
            // The field is null when this GameObject has no LensFlare.
            _target = gameObject.GetComponent<LensFlare>();
        }
        
        protected override void OnExecute()
        {
            LensFlare c = _targetVar.GetComponent(_target);

            if (c == null)
            {
                return;
            }

            switch (_property)
            {
                case Property.Brightness:
                    c.brightness = _valueVar.GetValue(_brightnessValue);
                    break;
                case Property.Color:
                    c.color = _valueVar.GetValue(_colorValue);
                    break;
                case Property.FadeSpeed:
                    c.fadeSpeed = _valueVar.GetValue(_fadeSpeedValue);
                    break;
                case Property.Flare:
                    // A value that is not a Flare becomes null through the as cast and clears the
                    // component's flare.
                    c.flare = _valueVar.GetValue(_flareValue) as Flare;
                    break;
            }
        }
    }
}
