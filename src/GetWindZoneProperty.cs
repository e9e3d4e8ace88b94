/*
 * Reads one setting of a WindZone component and writes it to the output. The zone comes from
 * _sourceVar, with _source as the fallback, and the method returns without writing if no zone is
 * found.
 */
using UnityEngine;

namespace GameFlow
{
    ///<summary>Gets a property of the specified WindZoncomponent.</summary>
    [Help("en", "Gets a property of the specified WindZoncomponent.")]
    [Help("es", "Lee una propiedad del componente WindZone especificado.")]
    [AddComponentMenu("")]
    public sealed class GetWindZoneProperty : Function
    {
        public enum Property
        {
            Mode,
            Radius,
            WindMain,
            WindPulseFrequency,
            WindPulseMagnitude,
            WindTurbulence
        }

        [SerializeField] private WindZone _source;
        [SerializeField] private Variable _sourceVar;
        /// <summary>
        /// Unset, this field selects Mode, the first enum value.
        /// </summary>
        [SerializeField] private Property _property;

        protected override void OnReset()
        {
            // Defaults the source to the WindZone on this GameObject, or null if there is none.
            _source = gameObject.GetComponent<WindZone>();
        }

        protected override void OnExecute()
        {
            WindZone source = _sourceVar.GetComponent<WindZone>(_source);
            if (source == null) return;

            switch (_property)
            {
                case Property.Mode:
                    // Writes the WindZoneMode enum, either Directional or Spherical.
                    _output.SetValue(source.mode);
                    break;

                case Property.Radius:
                    // The radius only has an effect when the zone is in Spherical mode, but it is
                    // read in either mode.
                    _output.SetValue(source.radius);
                    break;

                case Property.WindMain:
                    // windMain is the primary wind strength, a float.
                    _output.SetValue(source.windMain);
                    break;

                case Property.WindPulseFrequency:
                    // Writes how often the wind pulses.
                    _output.SetValue(source.windPulseFrequency);
                    break;

                case Property.WindPulseMagnitude:
                    // Writes how strong the pulses are.
                    _output.SetValue(source.windPulseMagnitude);
                    break;

                case Property.WindTurbulence:
                    // Writes the turbulence strength as a float.
                    _output.SetValue(source.windTurbulence);
                    break;
            }
        }
    }
}
