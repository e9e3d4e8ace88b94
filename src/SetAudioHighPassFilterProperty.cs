/*
 * Writes either the cutoff frequency or the resonance Q of an AudioHighPassFilter, picked by
 * _property, when the action executes. The component comes from _targetVar.GetComponent with the
 * serialized _target passed in, and a null result returns before anything is touched. The value
 * for the chosen property is what _valueVar.GetValue returns when given the matching serialized
 * float.
 */
using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Sets a property of the specified AudioHighPassFilter component.
    /// </summary>
    [AddComponentMenu("")]
    [Help("en", "Sets a property of the specified AudioHighPassFilter component.")]
    [Help("es", "Modifica una propiedad del componente AudioHighPassFilter especificado.")]
    public sealed class SetAudioHighPassFilterProperty : Action
    {
        public enum Property
        {
            CutoffFrequency,
            HighpassResonanceQ
        }

        [SerializeField]
        private AudioHighPassFilter _target;

        [SerializeField]
        private Variable _targetVar;

        [SerializeField]
        private Property _property;

        [SerializeField]
        private float _cutoffFrequencyValue;

        [SerializeField]
        private float _highpassResonanceQValue;

        [SerializeField]
        private Variable _valueVar;

        protected override void OnReset()
        {
            // Fills the target with the high-pass filter on this same GameObject, or with null
            // when it has none.
            _target = gameObject.GetComponent<AudioHighPassFilter>();
        }

        protected override void OnExecute()
        {
            var target = _targetVar.GetComponent<AudioHighPassFilter>(_target);
            if (target == null)
                return;

            switch (_property)
            {
                case Property.CutoffFrequency:
                    target.cutoffFrequency = _valueVar.GetValue(_cutoffFrequencyValue);
                    break;

                case Property.HighpassResonanceQ:
                    target.highpassResonanceQ = _valueVar.GetValue(_highpassResonanceQValue);
                    break;
            }
        }
    }
}
