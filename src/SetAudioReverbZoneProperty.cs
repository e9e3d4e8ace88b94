/*
 * Sets one AudioReverbZone setting, chosen by _property, on a zone resolved when the action
 * executes. The zone comes from _targetVar.GetComponent with the serialized _target passed in, and
 * a null result returns before anything changes. Every selectable setting keeps its own serialized
 * field, typed to match the zone property it feeds: float, int or AudioReverbPreset. Values
 * entered for unselected settings therefore persist. The chosen field is passed through
 * _valueVar.GetValue, and the result is assigned to the zone.
 */
using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Sets a property of the specified AudioReverbZone component.
    /// </summary>
    [AddComponentMenu("")]
    [Help("en", "Sets a property of the specified AudioReverbZone component.")]
    [Help("es", "Modifica una propiedad del componente AudioReverbZone especificado.")]
    public sealed class SetAudioReverbZoneProperty : Action
    {
        /// <summary>
        /// Saved actions store the selection as the member's integer, so adding members anywhere
        /// but the end would shift which setting existing actions change.
        /// </summary>
        public enum Property
        {
            DecayHFRatio,
            DecayTime,
            Density,
            Diffusion,
            HFReference,
            LFReference,
            MaxDistance,
            MinDistance,
            Reflections,
            ReflectionsDelay,
            Reverb,
            ReverbDelay,
            ReverbPreset,
            Room,
            RoomHF,
            RoomLF,
            RoomRolloffFactor
        }

        [SerializeField]
        private AudioReverbZone _target;

        [SerializeField]
        private Variable _targetVar;

        [SerializeField]
        private Property _property;

        [SerializeField]
        private float _decayHFRatioValue;

        [SerializeField]
        private float _decayTimeValue;

        [SerializeField]
        private float _densityValue;

        [SerializeField]
        private float _diffusionValue;

        [SerializeField]
        private float _HFReferenceValue;

        [SerializeField]
        private float _LFReferenceValue;

        [SerializeField]
        private float _maxDistanceValue;

        [SerializeField]
        private float _minDistanceValue;

        /// <summary>
        /// An int, unlike the float delays and ratios, because AudioReverbZone exposes reflections
        /// as an integer; _reverbValue and the three room fields are ints for the same reason.
        /// </summary>
        [SerializeField]
        private int _reflectionsValue;

        [SerializeField]
        private float _reflectionsDelayValue;

        [SerializeField]
        private int _reverbValue;

        [SerializeField]
        private float _reverbDelayValue;

        /// <summary>
        /// Used only by the ReverbPreset case, where GetValue's result is cast back to
        /// AudioReverbPreset before it is assigned to the zone.
        /// </summary>
        [SerializeField]
        private AudioReverbPreset _reverbPresetValue;

        [SerializeField]
        private int _roomValue;

        [SerializeField]
        private int _roomHFValue;

        [SerializeField]
        private int _roomLFValue;

        [SerializeField]
        private float _roomRolloffFactorValue;

        [SerializeField]
        private Variable _valueVar;

        protected override void OnReset()
        {
            // Fills the target with the reverb zone on this same GameObject, or with null when it
            // has none.
            _target = gameObject.GetComponent<AudioReverbZone>();   
        }

        protected override void OnExecute()
        {
            // The serialized _target is handed to the lookup, and the zone returned here, not
            // _target itself, is the one that gets changed.
            var target = _targetVar.GetComponent<AudioReverbZone>(_target);
            if (target == null)
                return;

            // Only the branch matching _property runs, so one execution changes at most one zone
            // setting.
            switch (_property)
            {
                case Property.DecayHFRatio:
                    target.decayHFRatio = _valueVar.GetValue(_decayHFRatioValue);
                    break;

                case Property.DecayTime:
                    target.decayTime = _valueVar.GetValue(_decayTimeValue);
                    break;

                case Property.Density:
                    target.density = _valueVar.GetValue(_densityValue);
                    break;

                case Property.Diffusion:
                    target.diffusion = _valueVar.GetValue(_diffusionValue);
                    break;

                case Property.HFReference:
                    target.HFReference = _valueVar.GetValue(_HFReferenceValue);
                    break;

                case Property.LFReference:
                    target.LFReference = _valueVar.GetValue(_LFReferenceValue);
                    break;

                case Property.MaxDistance:
                    target.maxDistance = _valueVar.GetValue(_maxDistanceValue);
                    break;

                // The two distances are separate cases, so changing both takes two executions, one
                // per property.
                case Property.MinDistance:
                    target.minDistance = _valueVar.GetValue(_minDistanceValue);
                    break;

                case Property.Reflections:
                    target.reflections = _valueVar.GetValue(_reflectionsValue);
                    break;

                case Property.ReflectionsDelay:
                    target.reflectionsDelay = _valueVar.GetValue(_reflectionsDelayValue);
                    break;

                case Property.Reverb:
                    target.reverb = _valueVar.GetValue(_reverbValue);
                    break;

                case Property.ReverbDelay:
                    target.reverbDelay = _valueVar.GetValue(_reverbDelayValue);
                    break;

                case Property.ReverbPreset:
                    target.reverbPreset = (AudioReverbPreset)_valueVar.GetValue(_reverbPresetValue);
                    break;

                case Property.Room:
                    target.room = _valueVar.GetValue(_roomValue);
                    break;

                case Property.RoomHF:
                    target.roomHF = _valueVar.GetValue(_roomHFValue);
                    break;

                case Property.RoomLF:
                    target.roomLF = _valueVar.GetValue(_roomLFValue);
                    break;

                case Property.RoomRolloffFactor:
                    break;
            }
        }
    }
}
