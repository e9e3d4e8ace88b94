/*
 * Changes one AudioSource setting, chosen by _property, on the source found at execution time. The
 * source is resolved through _targetVar with the serialized _target passed along, and when that
 * gives null nothing is changed. Every handled setting has its own serialized field of that
 * setting's type: bools for switches, floats for levels and distances, ints for priority and
 * sample position, an AudioClip, and two Unity enums. The chosen field goes through
 * _valueVar.GetValue before it is assigned.
 */
using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Sets a property of the specified AudioSource component.
    /// </summary>
    [AddComponentMenu("")]
    [Help("en", "Sets a property of the specified AudioSource component.")]
    [Help("es", "Modifica una propiedad del componente AudioSource especificado.")]
    public sealed class SetAudioSourceProperty : Action
    {
        /// <summary>
        /// The selection is saved as the member's integer, so new members belong at the end;
        /// reordering would make existing actions change a different setting.
        /// </summary>
        public enum Property
        {
            BypassEffects,
            BypassListenerEffects,
            BypassReverbZones,
            Clip,
            DopplerLevel,
            IgnoreListenerPause,
            IgnoreListenerVolume,
            Loop,
            MaxDistance,
            MinDistance,
            Mute,
            PanStereo,
            PanLevel,
            Pitch,
            PlayOnAwake,
            Priority,
            ReverbZoneMix,
            RolloffMode,
            SpatialBlend,
            Spatialize,
            Spread,
            Time,
            TimeSamples,
            VelocityUpdateMode,
            Volume
        }

        [SerializeField]
        private AudioSource _target;

        [SerializeField]
        private Variable _targetVar;

        /// <summary>
        /// A freshly added action starts on Mute rather than on the enum's first member,
        /// BypassEffects.
        /// </summary>
        [SerializeField]
        private Property _property = Property.Mute;

        [SerializeField]
        private bool _bypassEffectsValue;

        [SerializeField]
        private bool _bypassListenerEffectsValue;

        [SerializeField]
        private bool _bypassReverbZonesValue;

        /// <summary>
        /// Holds an object reference rather than a plain value; the Clip case casts what GetValue
        /// returns with as, so a returned object that is not an AudioClip sets the source's clip to
        /// null instead of throwing.
        /// </summary>
        [SerializeField]
        private AudioClip _clipValue;

        [SerializeField]
        private float _dopplerLevelValue;

        [SerializeField]
        private bool _ignoreListenerPauseValue;

        [SerializeField]
        private bool _ignoreListenerVolumeValue;

        [SerializeField]
        private bool _loopValue;

        [SerializeField]
        private float _maxDistanceValue;

        [SerializeField]
        private float _minDistanceValue;

        [SerializeField]
        private bool _muteValue;

        [SerializeField]
        private float _pitchValue;

        [SerializeField]
        private bool _playOnAwakeValue;

        /// <summary>
        /// An int, matching AudioSource.priority, where Unity uses 0 for the highest priority and
        /// 256 for the lowest.
        /// </summary>
        [SerializeField]
        private int _priorityValue;

        [SerializeField]
        private AudioRolloffMode _rolloffModeValue;

        [SerializeField]
        private float _spreadValue;

        [SerializeField]
        private float _timeValue;

        /// <summary>
        /// Playback position counted in samples as an int, whereas _timeValue holds the position in
        /// seconds as a float.
        /// </summary>
        [SerializeField]
        private int _timeSamplesValue;

        [SerializeField]
        private AudioVelocityUpdateMode _velocityUpdateModeValue;

        [SerializeField]
        private float _volumeValue;

        [SerializeField]
        private Variable _valueVar;

        protected override void OnReset()
        {
            // Fills the target with the AudioSource on this same GameObject, or with null when it
            // has none.
            _target = gameObject.GetComponent<AudioSource>();
        }

        protected override void OnExecute()
        {
            // The serialized _target is passed into the lookup, and the source returned here, not
            // _target itself, is the one modified.
            var target = _targetVar.GetComponent<AudioSource>(_target);
            if (target == null)
                return;

            // Only the branch matching _property runs, so one execution changes at most one
            // setting on the source.
            switch (_property)
            {
                case Property.BypassEffects:
                    target.bypassEffects = _valueVar.GetValue(_bypassEffectsValue);
                    break;

                case Property.BypassListenerEffects:
                    target.bypassListenerEffects = _valueVar.GetValue(_bypassListenerEffectsValue);
                    break;

                case Property.BypassReverbZones:
                    target.bypassReverbZones = _valueVar.GetValue(_bypassReverbZonesValue);
                    break;

                case Property.Clip:
                    target.clip = _valueVar.GetValue(_clipValue) as AudioClip;
                    break;

                case Property.DopplerLevel:
                    target.dopplerLevel = _valueVar.GetValue(_dopplerLevelValue);
                    break;

                case Property.IgnoreListenerPause:
                    target.ignoreListenerPause = _valueVar.GetValue(_ignoreListenerPauseValue);
                    break;

                case Property.IgnoreListenerVolume:
                    target.ignoreListenerVolume = _valueVar.GetValue(_ignoreListenerVolumeValue);
                    break;

                case Property.Loop:
                    target.loop = _valueVar.GetValue(_loopValue);
                    break;

                case Property.MaxDistance:
                    target.maxDistance = _valueVar.GetValue(_maxDistanceValue);
                    break;

                case Property.MinDistance:
                    target.minDistance = _valueVar.GetValue(_minDistanceValue);
                    break;

                case Property.Mute:
                    target.mute = _valueVar.GetValue(_muteValue);
                    break;

                case Property.PanStereo:
                    break;

                case Property.Pitch:
                    target.pitch = _valueVar.GetValue(_pitchValue);
                    break;

                case Property.PlayOnAwake:
                    target.playOnAwake = _valueVar.GetValue(_playOnAwakeValue);
                    break;

                case Property.Priority:
                    target.priority = _valueVar.GetValue(_priorityValue);
                    break;

                case Property.ReverbZoneMix:
                    break;

                case Property.RolloffMode:
                    // The enum-typed fields go through GetValue and are cast back to their Unity
                    // enum before assignment; RolloffMode and VelocityUpdateMode both follow this
                    // pattern.
                    target.rolloffMode = (AudioRolloffMode)_valueVar.GetValue(_rolloffModeValue);
                    break;

                case Property.SpatialBlend:
                    break;

                case Property.Spatialize:
                    break;

                case Property.Spread:
                    target.spread = _valueVar.GetValue(_spreadValue);
                    break;

                case Property.Time:
                    target.time = _valueVar.GetValue(_timeValue);
                    break;

                case Property.TimeSamples:
                    target.timeSamples = _valueVar.GetValue(_timeSamplesValue);
                    break;

                case Property.VelocityUpdateMode:
                    target.velocityUpdateMode = (AudioVelocityUpdateMode)_valueVar.GetValue(_velocityUpdateModeValue);
                    break;

                case Property.Volume:
                    target.volume = _valueVar.GetValue(_volumeValue);
                    break;
            }
        }
    }
}
