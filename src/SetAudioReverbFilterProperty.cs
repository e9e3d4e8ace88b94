/*
 * Assigns one AudioReverbFilter setting, chosen by _property, on a filter found at execution time.
 * The lookup goes through _targetVar with the serialized _target passed in, and a null result ends
 * execution with no change. Each selectable setting has its own serialized field of the matching
 * type, floats for levels, delays, decays and references and an AudioReverbPreset for the preset.
 * Switching _property therefore keeps the values entered for the others. The chosen field passes
 * through _valueVar.GetValue, and the result is written to the filter.
 */
using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Sets a property of the specified AudioReverbFilter component.
    /// </summary>
    [AddComponentMenu("")]
    [Help("en", "Sets a property of the specified AudioReverbFilter component.")]
    [Help("es", "Modifica una propiedad del componente AudioReverbFilter especificado.")]
    public sealed class SetAudioReverbFilterProperty : Action
    {
        /// <summary>
        /// Saved actions keep the selection as the member's integer, so new members belong at the
        /// end; inserting one before Room, for example, would make actions saved with Room set the
        /// new member instead.
        /// </summary>
        public enum Property
        {
            DecayHFRatio,
            DecayTime,
            Density,
            Diffusion,
            DryLevel,
            HfReference,
            LfReference,
            ReflectionsDelay,
            ReflectionsLevel,
            ReverbDelay,
            ReverbLevel,
            ReverbPreset,
            Room,
            RoomHF,
            RoomLF,
            RoomRolloff
        }

        [SerializeField]
        private AudioReverbFilter _target;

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
        private float _dryLevelValue;

        [SerializeField]
        private float _hfReferenceValue;

        [SerializeField]
        private float _lfReferenceValue;

        [SerializeField]
        private float _reflectionsDelayValue;

        [SerializeField]
        private float _reflectionsLevelValue;

        [SerializeField]
        private float _reverbDelayValue;

        [SerializeField]
        private float _reverbLevelValue;

        /// <summary>
        /// Kept as the Unity enum type, so the inspector offers the preset names; in the
        /// ReverbPreset case, GetValue's result is cast back to AudioReverbPreset before it is
        /// assigned.
        /// </summary>
        [SerializeField]
        private AudioReverbPreset _reverbPresetValue;

        [SerializeField]
        private float _roomValue;

        [SerializeField]
        private float _roomHFValue;

        [SerializeField]
        private float _roomLFValue;

        [SerializeField]
        private float _roomRolloffValue;

        [SerializeField]
        private Variable _valueVar;

        protected override void OnReset()
        {
            // Fills the target with the reverb filter on this same GameObject, or with null when
            // it has none.
            _target = gameObject.GetComponent<AudioReverbFilter>();    
        }

        protected override void OnExecute()
        {
            // The serialized _target is passed into the lookup; the filter that comes back, not
            // _target itself, is the one that gets modified.
            var target = _targetVar.GetComponent<AudioReverbFilter>(_target);
            if (target == null)
                return;

            // Only the branch matching _property runs, so a single execution changes at most one
            // filter setting, and the values stored for the other settings go unused.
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

                case Property.DryLevel:
                    target.dryLevel = _valueVar.GetValue(_dryLevelValue);
                    break;

                case Property.HfReference:
                    target.hfReference = _valueVar.GetValue(_hfReferenceValue);
                    break;

                case Property.LfReference:
                    target.lfReference = _valueVar.GetValue(_lfReferenceValue);
                    break;

                case Property.ReflectionsDelay:
                    target.reflectionsDelay = _valueVar.GetValue(_reflectionsDelayValue);
                    break;

                case Property.ReflectionsLevel:
                    target.reflectionsLevel = _valueVar.GetValue(_reflectionsLevelValue);
                    break;

                case Property.ReverbDelay:
                    target.reverbDelay = _valueVar.GetValue(_reverbDelayValue);
                    break;

                case Property.ReverbLevel:
                    target.reverbLevel = _valueVar.GetValue(_reverbLevelValue);
                    break;

                case Property.ReverbPreset:
                    target.reverbPreset = (AudioReverbPreset)_valueVar.GetValue(_reverbPresetValue);
                    break;

                // Room, RoomHF and RoomLF are floats on this filter, whereas the corresponding
                // AudioReverbZone settings in the neighbouring action are ints.
                case Property.Room:
                    target.room = _valueVar.GetValue(_roomValue);
                    break;

                case Property.RoomHF:
                    target.roomHF = _valueVar.GetValue(_roomHFValue);
                    break;

                case Property.RoomLF:
                    target.roomLF = _valueVar.GetValue(_roomLFValue);
                    break;

                case Property.RoomRolloff:
                    break;
            }
        }
    }
}
