/*
 * Sets the distortion level of an AudioDistortionFilter, reading the value through _valueVar with
 * the serialized _distortionLevelValue passed in. OnReset points the target at the filter on the
 * same GameObject. OnExecute returns with no change when no target resolves.
 */
using System;
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("")]
    [Help("en", "Sets a property of the specified AudioDistortionFilter component.")]
    [Help("es", "Modifica una propiedad del componente AudioDistortionFilter especificado.")]
    public sealed class SetAudioDistortionFilterProperty : Action
    {
        public enum Property
        {
            DistortionLevel
        }
        
        [SerializeField]
        private AudioDistortionFilter _target;
        [SerializeField]
        private Variable _targetVar;
        [SerializeField]
        private Property _property;
        /// <summary>
        /// Unity treats distortionLevel as an amount from 0 to 1, where 0 leaves the signal clean.
        /// </summary>
        [SerializeField]
        private float _distortionLevelValue;
        [SerializeField]
        private Variable _valueVar;
    
        protected override void OnReset()
        {
            _target = gameObject.GetComponent<AudioDistortionFilter>();
        }

        protected override void OnExecute()
        {
            // Resolved through _targetVar's GetComponent with the serialized _target passed in.
            var target = _targetVar.GetComponent<AudioDistortionFilter>(_target);
            if (target == null)
            {
                return;
            }
            
            switch (_property)
            {
                case Property.DistortionLevel:
                    target.distortionLevel = _valueVar.GetValue(_distortionLevelValue);
                    break;
            }
        }
    }
}
