/*
 * Writes one chosen setting of a WindZone, taking the new value from its matching serialized field
 * through _valueVar's GetValue. The WindZone is resolved through _targetVar, starting from the one
 * OnReset picked on the same GameObject, and execution stops when none resolves. A single switch
 * on _property decides which field is read and which WindZone property is assigned.
 */
using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Sets a property of the specified WindZone.
    /// </summary>
    [Help("en", "Sets a property of the specified WindZone.")]
    [Help("es", "Modifica una propiedad del componente WindZone especificado.")]
    [AddComponentMenu("")]
    public sealed class SetWindZoneProperty : Action
    {
        public enum Property
        {
            Mode,
            Radius,
            WindMain,
            WindPulseFrequency,
            WindPulseMagnitude,
            WindTurbulence,
        }

        [SerializeField] private WindZone _target;
        [SerializeField] private Variable _targetVar;
        /// <summary>
        /// With no initializer this starts at Mode, the first member.
        /// </summary>
        [SerializeField] private Property _property;
        /// <summary>
        /// One value field per property; only the field matching _property is read.
        /// </summary>
        [SerializeField] private WindZoneMode _modeValue;
        [SerializeField] private float _radiusValue;
        [SerializeField] private float _windMainValue;
        [SerializeField] private float _windPulseFrequencyValue;
        [SerializeField] private float _windPulseMagnitudeValue;
        [SerializeField] private float _windTurbulenceValue;
        /// <summary>
        /// Override shared by all six properties; the selected property decides which GetValue
        /// overload it is asked through.
        /// </summary>
        [SerializeField] private Variable _valueVar;

        protected override void OnReset()
        {
            // Inspector reset default: the WindZone on this GameObject, or null if it has none.
            _target = gameObject.GetComponent<WindZone>();
        }

        protected override void OnExecute()
        {
            WindZone target = _targetVar.GetComponent<WindZone>(_target);

            if (target == null)
            {
                return;
            }

            switch (_property)
            {
                case Property.Mode:
                    // The mode is boxed to System.Enum so the enum overload of GetValue is chosen,
                    // then cast back to WindZoneMode.
                    target.mode = (WindZoneMode)_valueVar.GetValue((System.Enum)_modeValue);
                    break;
                case Property.Radius:
                    // Radius only shapes the wind when the zone's mode is Spherical.
                    target.radius = _valueVar.GetValue(_radiusValue);
                    break;
                case Property.WindMain:
                    target.windMain = _valueVar.GetValue(_windMainValue);
                    break;
                case Property.WindPulseFrequency:
                    target.windPulseFrequency = _valueVar.GetValue(_windPulseFrequencyValue);
                    break;
                case Property.WindPulseMagnitude:
                    target.windPulseMagnitude = _valueVar.GetValue(_windPulseMagnitudeValue);
                    break;
                case Property.WindTurbulence:
                    target.windTurbulence = _valueVar.GetValue(_windTurbulenceValue);
                    break;
            }
        }
    }
}
