/*
 * Sets one chosen property of an Animation component. The new value comes through _valueVar, with
 * the serialized field for that property passed in. OnReset points the target at the Animation on
 * the same GameObject. OnExecute resolves the target, returns if none is found, and switches on
 * _property to write only that one property.
 */
using System;
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("")]
    [Help("en", "Sets a property of the specified Animation component.")]
    [Help("es", "Modifica una propiedad del componente Animation especificado.")]
    public sealed class SetAnimationProperty : Action
    {
        /// <summary>
        /// Each entry has a matching serialized value field below; only the field for the selected
        /// property is read.
        /// </summary>
        public enum Property
        {
            AnimatePhysics,
            Clip,
            CullingType,
            LocalBounds,
            PlayAutomatically,
            WrapMode
        }
        
        [SerializeField]
        private Animation _target;
        [SerializeField]
        private Variable _targetVar;
        [SerializeField]
        private Property _property;
        [SerializeField]
        private bool _animatePhysicsValue;
        [SerializeField]
        private AnimationClip _clipValue;
        [SerializeField]
        private AnimationCullingType _cullingTypeValue;
        [SerializeField]
        private Bounds _localBoundsValue;
        [SerializeField]
        private bool _playAutomaticallyValue;
        [SerializeField]
        private WrapMode _wrapModeValue;
        /// <summary>
        /// A single Variable shared by all properties; whichever property is selected reads its
        /// value through it.
        /// </summary>
        [SerializeField]
        private Variable _valueVar;

        protected override void OnReset()
        {
            _target = gameObject.GetComponent<Animation>();
        }

        protected override void OnExecute()
        {
            // Resolved through _targetVar's GetComponent with the serialized _target passed in; a
            // null result leaves everything unchanged.
            var target = _targetVar.GetComponent<Animation>(_target);
            if (target == null)
            {
                return;
            }
            
            switch (_property)
            {
                case Property.AnimatePhysics:
                    target.animatePhysics = _valueVar.GetValue(_animatePhysicsValue);
                    break;
                case Property.Clip:
                    // The value comes back as an object and is cast; anything that is not an
                    // AnimationClip sets the clip to null.
                    target.clip = _valueVar.GetValue(_clipValue) as AnimationClip;
                    break;
                case Property.CullingType:
                    // Enum fields are boxed to Enum to reach the Enum overload of GetValue and
                    // cast back afterwards; WrapMode below uses the same pattern.
                    target.cullingType = (AnimationCullingType)_valueVar.GetValue((Enum)_cullingTypeValue);
                    break;
                case Property.LocalBounds:
                    target.localBounds = _valueVar.GetValue(_localBoundsValue);
                    break;
                case Property.PlayAutomatically:
                    target.playAutomatically = _valueVar.GetValue(_playAutomaticallyValue);
                    break;
                case Property.WrapMode:
                    target.wrapMode = (WrapMode)_valueVar.GetValue((Enum)_wrapModeValue);
                    break;
            }
        }
    }
}
