/*
 * This action writes a single Light member, chosen by _property, on a Light resolved from
 * _targetVar and _target. OnReset fills the target with the Light on the same GameObject.
 * OnExecute returns early when nothing resolves; otherwise it dispatches on _property and reads
 * each value through _valueVar from the serialized field of matching type. Enum values are cast
 * back to their Unity enum after reading, and object values are cast with as.
 */
using UnityEngine;

namespace GameFlow
{
    // Properties ____________________________________________________________________
    [Help("en", "Sets a property of the specified Light.")]
    [Help("es", "Modifica una propiedad del componente Light especificado.")]
    [AddComponentMenu("")]
    public sealed class SetLightProperty : Action
    {
        /// <summary>
        /// Unity serializes enum fields as their numeric value, so reordering these members changes
        /// which property existing actions select.
        /// </summary>
        public enum Property
        {
            AlreadyLightmapped,
            AreaSize,
            BounceIntensity,
            Color,
            Cookie,
            CookieSize,
            CullingMask,
            Flare,
            Intensity,
            Range,
            RenderMode,
            ShadowBias,
            ShadowNormalBias,
            Shadows,
            ShadowStrength,
            SpotAngle,
            Type
        }
        [SerializeField]
        private Light _target;
        [SerializeField]
        private Variable _targetVar;
        /// <summary>
        /// New instances start with Range selected.
        /// </summary>
        [SerializeField]
        private Property _property = Property.Range;
        [SerializeField]       
        private float _bounceIntensityValue;
        [SerializeField]       
        private Color _colorValue;
        [SerializeField]
        private Texture _cookieValue;
        [SerializeField]       
        private float _cookieSizeValue;
        /// <summary>
        /// cullingMask takes one bit per layer. For example, a mask with only layers 0 and 3 set is
        /// the int 9, and the light then affects just those two layers.
        /// </summary>
        [SerializeField]       
        private LayerMask _cullingMaskValue;
        [SerializeField]
        private Flare _flareValue;
        [SerializeField]
        private float _intensityValue;
        [SerializeField]       
        private float _rangeValue;
        [SerializeField]
        private LightRenderMode _renderModeValue;
        [SerializeField]       
        private float _shadowBiasValue;
        [SerializeField]
        private float _shadowNormalBiasValue;
        [SerializeField]       
        private LightShadows _shadowsValue;
        [SerializeField]
        private float _shadowStrengthValue;
        [SerializeField]
        private float _spotAngleValue;
        [SerializeField]       
        private LightType _typeValue;
        [SerializeField]
        private Variable _valueVar;

        protected override void OnReset()
        {
            _target = gameObject.GetComponent<Light>();
        }
        
        protected override void OnExecute()
        {
            // The Light is resolved on each run, so the one found through _targetVar can change
            // between executions.
            Light l = _targetVar.GetComponent(_target);

            if (l == null)
            {
                return;
            }

            switch (_property)
            {
                case Property.BounceIntensity:
                     l.bounceIntensity = _valueVar.GetValue(_bounceIntensityValue);
                    break;
                case Property.Color:
                    l.color = _valueVar.GetValue(_colorValue);
                    break;
                case Property.Cookie:
                    // Cookie and Flare use as casts, so a value of another type assigns null and
                    // removes the cookie or flare.
                    l.cookie = _valueVar.GetValue(_cookieValue) as Texture;
                    break;
                case Property.CookieSize:
                    l.cookieSize = _valueVar.GetValue(_cookieSizeValue);
                    break;
                case Property.CullingMask:
                    l.cullingMask = _valueVar.GetValue(_cullingMaskValue);
                    break;
                case Property.Flare:
                    l.flare = _valueVar.GetValue(_flareValue) as Flare;
                    break;
                case Property.Intensity:
                    l.intensity = _valueVar.GetValue(_intensityValue);
                    break;
                case Property.Range:
                    l.range = _valueVar.GetValue(_rangeValue);
                    break;
                case Property.RenderMode:
                    // The RenderMode, Shadows and Type values are cast explicitly to the Light's
                    // enums before assignment, and this code does not validate them.
                    l.renderMode = (LightRenderMode)_valueVar.GetValue(_renderModeValue);
                    break;
                case Property.ShadowBias:
                    l.shadowBias = _valueVar.GetValue(_shadowBiasValue);
                    break;
                case Property.ShadowNormalBias:
                    l.shadowNormalBias = _valueVar.GetValue(_shadowNormalBiasValue);
                    break;
                case Property.Shadows:
                    l.shadows = (LightShadows)_valueVar.GetValue(_shadowsValue);
                    break;
                case Property.ShadowStrength:
                    l.shadowStrength = _valueVar.GetValue(_shadowStrengthValue);
                    break;
                case Property.SpotAngle:
                    l.spotAngle = _valueVar.GetValue(_spotAngleValue);
                    break;
                case Property.Type:
                    l.type = (LightType)_valueVar.GetValue(_typeValue);
                    break;
            }
        }
    }
}
