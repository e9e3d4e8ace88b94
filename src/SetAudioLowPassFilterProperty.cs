/*
 * Sets one of three AudioLowPassFilter settings, chosen by _property, on a filter resolved at
 * execution time through _targetVar, with the serialized _target passed in. A null lookup ends the
 * action with no change. Otherwise the serialized field that matches the choice goes through
 * _valueVar.GetValue, and the result is assigned to the filter.
 */
using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Sets a property of the specified AudioLowPassFilter component.
    /// </summary>
    [AddComponentMenu("")]
    [Help("en", "Sets a property of the specified AudioLowPassFilter component.")]
    [Help("es", "Modifica una propiedad del componente AudioLowPassFilter especificado.")]
    public sealed class SetAudioLowPassFilterProperty : Action
    {
        public enum Property
        {
            CustomCutoffCurve,
            CutoffFrequency,
            LowpassResonanceQ
        }

        [SerializeField]
        private AudioLowPassFilter _target;

        [SerializeField]
        private Variable _targetVar;

        [SerializeField]
        private Property _property;

        /// <summary>
        /// Unlike the two float settings, this holds a curve object; when CustomCutoffCurve is
        /// chosen, the AnimationCurve returned by GetValue becomes the filter's custom cutoff
        /// curve.
        /// </summary>
        [SerializeField]
        private AnimationCurve _customCutoffCurveValue;

        [SerializeField]
        private float _cutoffFrequencyValue;

        [SerializeField]
        private float _lowpassResonanceQValue;

        [SerializeField]
        private Variable _valueVar;

        protected override void OnReset()
        {
            _target = gameObject.GetComponent<AudioLowPassFilter>();
        }

        protected override void OnExecute()
        {
            var target = _targetVar.GetComponent<AudioLowPassFilter>(_target);
            if (target == null)
                return;

            switch (_property)
            {
                case Property.CustomCutoffCurve:
                    target.customCutoffCurve = _valueVar.GetValue(_customCutoffCurveValue);
                    break;

                case Property.CutoffFrequency:
                    target.cutoffFrequency = _valueVar.GetValue(_cutoffFrequencyValue);
                    break;

                case Property.LowpassResonanceQ:
                    target.lowpassResonanceQ = _valueVar.GetValue(_lowpassResonanceQValue);
                    break;
            }
        }
    }
}
