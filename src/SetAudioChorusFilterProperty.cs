/*
 * Sets one chosen property of an AudioChorusFilter, taking the matching serialized float and
 * reading the final value through _valueVar. OnReset points the target at the filter on the same
 * GameObject. OnExecute resolves the target through _targetVar, ends if none is found, and writes
 * only the selected property.
 */
using System;
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("")]
    [Help("en", "Sets a property of the specified AudioChorusFilter component.")]
    [Help("es", "Modifica una propiedad del componente AudioChorusFilter especificado.")]
    public sealed class SetAudioChorusFilterProperty : Action
    {
        /// <summary>
        /// Every entry is a float setting with its own serialized field below; all of them read
        /// through the same _valueVar.
        /// </summary>
        public enum Property
        {
            Delay,
            Depth,
            DryMix,
            Rate,
            WetMix1,
            WetMix2,
            WetMix3
        }
        
        [SerializeField]
        private AudioChorusFilter _target;
        [SerializeField]
        private Variable _targetVar;
        [SerializeField]
        private Property _property;
        /// <summary>
        /// The chorus delay is in milliseconds, while rate is a modulation frequency in hertz.
        /// </summary>
        [SerializeField]
        private float _delayValue;
        [SerializeField]
        private float _depthValue;
        /// <summary>
        /// The mix levels, dry and the three wet taps, are volume factors where 0 is silent and 1
        /// is full.
        /// </summary>
        [SerializeField]
        private float _dryMixValue;
        [SerializeField]
        private float _rateValue;
        [SerializeField]
        private float _wetMix1Value;
        [SerializeField]
        private float _wetMix2Value;
        [SerializeField]
        private float _wetMix3Value;
        [SerializeField]
        private Variable _valueVar;

        protected override void OnReset()
        {
            _target = gameObject.GetComponent<AudioChorusFilter>();
        }

        protected override void OnExecute()
        {
            // Resolved through _targetVar's GetComponent with _target passed in; a null result
            // leaves the filter unchanged.
            var target = _targetVar.GetComponent<AudioChorusFilter>(_target);
            if (target == null)
            {
                return;
            }
            
            switch (_property)
            {
                case Property.Delay:
                    target.delay = _valueVar.GetValue(_delayValue);
                    break;
                case Property.Depth:
                    target.depth = _valueVar.GetValue(_depthValue);
                    break;
                case Property.DryMix:
                    target.dryMix = _valueVar.GetValue(_dryMixValue);
                    break;
                case Property.Rate:
                    target.rate = _valueVar.GetValue(_rateValue);
                    break;
                case Property.WetMix1:
                    // Each of the three wet taps is a separate delayed voice of the chorus with
                    // its own mix level.
                    target.wetMix1 = _valueVar.GetValue(_wetMix1Value);
                    break;
                case Property.WetMix2:
                    target.wetMix2 = _valueVar.GetValue(_wetMix2Value);
                    break;
                case Property.WetMix3:
                    target.wetMix3 = _valueVar.GetValue(_wetMix3Value);
                    break;
            }
        }
    }
}
