/*
 * Writes one chosen setting of an AudioEchoFilter when the action executes. The _property
 * selection decides which of the four serialized floats is used: it is handed to
 * _valueVar.GetValue, and whatever comes back is assigned to the matching filter property. The
 * filter is looked up through _targetVar at execution time, with the serialized _target passed
 * along. If that lookup yields null, execution stops without any change.
 */
using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Sets a property of the specified AudioEchoFilter component.
    /// </summary>
    [AddComponentMenu("")]
    [Help("en", "Sets a property of the specified AudioEchoFilter component.")]
    [Help("es", "Modifica una propiedad del componente AudioEchoFilter especificado.")]
    public sealed class SetAudioEchoFilterProperty : Action
    {
        /// <summary>
        /// Unity saves the chosen member as its integer value, so inserting or reordering members
        /// would make existing actions set a different property.
        /// </summary>
        public enum Property
        {
            DecayRatio,
            Delay,
            DryMix,
            WetMix
        }

        [SerializeField]
        private AudioEchoFilter _target;

        [SerializeField]
        private Variable _targetVar;

        [SerializeField]
        private Property _property;

        [SerializeField]
        private float _decayRatioValue;

        [SerializeField]
        private float _delayValue;

        [SerializeField]
        private float _dryMixValue;

        [SerializeField]
        private float _wetMixValue;

        [SerializeField]
        private Variable _valueVar;

        protected override void OnReset()
        {
            // Fills the target with the echo filter on this same GameObject, or with null when it
            // has none.
            _target = gameObject.GetComponent<AudioEchoFilter>();
        }

        protected override void OnExecute()
        {
            var target = _targetVar.GetComponent<AudioEchoFilter>(_target);
            if (target == null)
                return;

            switch (_property)
            {
                case Property.DecayRatio:
                    target.decayRatio = _valueVar.GetValue(_decayRatioValue);
                    break;

                case Property.Delay:
                    target.delay = _valueVar.GetValue(_delayValue);
                    break;

                case Property.DryMix:
                    target.dryMix = _valueVar.GetValue(_dryMixValue);
                    break;

                case Property.WetMix:
                    target.wetMix = _valueVar.GetValue(_wetMixValue);
                    break;
            }
        }
    }
}
