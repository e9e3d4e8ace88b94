/*
 * Reads one CanvasScaler setting, picked by _property, and writes it to _output; CanvasScaler
 * comes from UnityEngine.UI. OnReset takes the scaler on the same GameObject as the default.
 * OnExecute resolves the scaler through _sourceVar.GetComponent with _source passed in, returns
 * early when none is found, and otherwise copies exactly one member.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GameFlow
{
    [Help("en","Gets a property of the specified Canvas Scaler component.")]
    [Help("es","Lee una propiedad del componente Canvas Scaler especificado.")]
    [AddComponentMenu("")]
    public sealed class GetCanvasScalerProperty : Function
    {
        /// <summary>
        /// Members are stored by integer value, so their order must not change; UiScaleMode reads
        /// uiScaleMode and ReferenceResolution yields a Vector2.
        /// </summary>
        public enum Property
        {
            DefaultSpriteDPI,
            DynamicPixelsPerUnit,
            FallbackScreenDPI,
            MatchWidthOrHeight,
            PhysicalUnit,
            ReferencePixelsPerUnit,
            ReferenceResolution,
            ScaleFactor,
            ScreenMatchMode,
            UiScaleMode
        }

        [SerializeField]
        private CanvasScaler _source;

        [SerializeField]
        private Variable _sourceVar;

        [SerializeField]
        private Property _property;

        protected override void OnReset()
        {
            // Null when the GameObject carries no CanvasScaler, in which case OnExecute writes
            // nothing.
            _source = gameObject.GetComponent<CanvasScaler>();
        }

        protected override void OnExecute()
        {
            CanvasScaler scaler = _sourceVar.GetComponent<CanvasScaler>(_source);
            if(scaler == null)
                return;

            switch(_property)
            {
            case Property.DefaultSpriteDPI:
                _output.SetValue(scaler.defaultSpriteDPI);
                break;

            case Property.DynamicPixelsPerUnit:
                _output.SetValue(scaler.dynamicPixelsPerUnit);
                break;

            case Property.FallbackScreenDPI:
                _output.SetValue(scaler.fallbackScreenDPI);
                break;

            case Property.MatchWidthOrHeight:
                // A float blend where 0 matches the reference width and 1 the height; it only
                // takes effect when screenMatchMode is MatchWidthOrHeight.
                _output.SetValue(scaler.matchWidthOrHeight);
                break;

            case Property.PhysicalUnit:
                _output.SetValue(scaler.physicalUnit);
                break;

            case Property.ReferencePixelsPerUnit:
                _output.SetValue(scaler.referencePixelsPerUnit);
                break;

            case Property.ReferenceResolution:
                _output.SetValue(scaler.referenceResolution);
                break;

            case Property.ScaleFactor:
                _output.SetValue(scaler.scaleFactor);
                break;

            case Property.ScreenMatchMode:
                _output.SetValue(scaler.screenMatchMode);
                break;

            case Property.UiScaleMode:
                _output.SetValue(scaler.uiScaleMode);
                break;
            }
        }
    }
}
