/*
 * Sets one chosen property of an Animator component, such as root motion, culling, body pose,
 * recorder times or playback speed. The new value comes through the single _valueVar, with the
 * serialized field for the selected property passed in. OnReset points the target at the Animator
 * on the same GameObject. OnExecute resolves the target through _targetVar, returns if none is
 * found, and writes at most one property, chosen by _property.
 */
using System;
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("")]
    [Help("en", "Sets a property of the specified Animator component.")]
    [Help("es", "Modifica una propiedad del componente Animator especificado.")]
    public sealed class SetAnimatorProperty : Action
    {
        /// <summary>
        /// Unity stores the chosen entry of _property as its integer position, so inserting an
        /// entry anywhere but the end shifts saved selections.
        /// </summary>
        public enum Property
        {
            ApplyRootMotion,
            Avatar,
            BodyPosition,
            BodyRotation,
            CullingMode,
            FeetPivotActive,
            FireEvents,
            LayersAffectMassCenter,
            LinearVelocityBlending,
            LogWarnings,
            PlaybackTime,
            RecorderStartTime,
            RecorderStopTime,
            RootPosition,
            RootRotation,
            RuntimeAnimatorController,
            Speed,
            StabilizeFeet,
            UpdateMode
        }
        
        [SerializeField]
        private Animator _target;
        [SerializeField]
        private Variable _targetVar;
        /// <summary>
        /// Sets which Animator property OnExecute writes; the value fields for the other properties
        /// are ignored.
        /// </summary>
        [SerializeField]
        private Property _property;
        [SerializeField]
        private bool _applyRootMotionValue;
        [SerializeField]
        private Avatar _avatarValue;
        [SerializeField]
        private Vector3 _bodyPositionValue;
        [SerializeField]
        private Quaternion _bodyRotationValue;
        [SerializeField]
        private AnimatorCullingMode _cullingModeValue;
        /// <summary>
        /// feetPivotActive blends the pivot between the body's center of mass at 0 and the feet
        /// pivot at 1.
        /// </summary>
        [SerializeField]
        private float _feetPivotActiveValue;
        [SerializeField]
        private bool _fireEventsValue;
        [SerializeField]
        private bool _layersAffectMassCenterValue;
        [SerializeField]
        private bool _logWarningsValue;
        [SerializeField]
        private float _playbackTimeValue;
        [SerializeField]
        private float _recorderStartTimeValue;
        [SerializeField]
        private float _recorderStopTimeValue;
        [SerializeField]
        private Vector3 _rootPositionValue;
        [SerializeField]
        private Quaternion _rootRotationValue;
        [SerializeField]
        private RuntimeAnimatorController _runtimeAnimatorControllerValue;
        [SerializeField]
        private float _speedValue;
        [SerializeField]
        private bool _stabilizeFeetValue;
        [SerializeField]
        private AnimatorUpdateMode _updateModeValue;
        /// <summary>
        /// One Variable feeds whichever property is selected, so its value has to suit that
        /// property's type.
        /// </summary>
        [SerializeField]
        private Variable _valueVar;

        protected override void OnReset()
        {
            _target = gameObject.GetComponent<Animator>();
        }

        protected override void OnExecute()
        {
            // Resolved through _targetVar's GetComponent with _target passed in; a null result
            // ends execution with nothing changed.
            var target = _targetVar.GetComponent<Animator>(_target);
            if (target == null)
            {
                return;
            }
            
            switch (_property)
            {
                case Property.ApplyRootMotion:
                    target.applyRootMotion = _valueVar.GetValue(_applyRootMotionValue);
                    break;
                case Property.Avatar:
                    // The value comes back as an object and is cast; anything that is not an
                    // Avatar assigns null.
                    target.avatar = _valueVar.GetValue(_avatarValue) as Avatar;
                    break;
                case Property.BodyPosition:
                    target.bodyPosition = _valueVar.GetValue(_bodyPositionValue);
                    break;
                case Property.BodyRotation:
                    target.bodyRotation = _valueVar.GetValue(_bodyRotationValue);
                    break;
                case Property.CullingMode:
                    // Enum values are boxed to Enum to reach the Enum-typed GetValue, then cast
                    // back; UpdateMode uses the same pattern.
                    target.cullingMode = (AnimatorCullingMode)_valueVar.GetValue((Enum)_cullingModeValue);
                    break;
                case Property.FeetPivotActive:
                    target.feetPivotActive = _valueVar.GetValue(_feetPivotActiveValue);
                    break;
                case Property.FireEvents:
                    target.fireEvents = _valueVar.GetValue(_fireEventsValue);
                    break;
                case Property.LayersAffectMassCenter:
                    target.layersAffectMassCenter = _valueVar.GetValue(_layersAffectMassCenterValue);
                    break;
                case Property.LinearVelocityBlending:
                    break;
                case Property.LogWarnings:
                    target.logWarnings = _valueVar.GetValue(_logWarningsValue);
                    break;
                case Property.PlaybackTime:
                    // playbackTime matters only while the Animator is in playback mode, where it
                    // sets the position in seconds within the recorded buffer.
                    target.playbackTime = _valueVar.GetValue(_playbackTimeValue);
                    break;
                case Property.RecorderStartTime:
                    target.recorderStartTime = _valueVar.GetValue(_recorderStartTimeValue);
                    break;
                case Property.RecorderStopTime:
                    target.recorderStopTime = _valueVar.GetValue(_recorderStopTimeValue);
                    break;
                case Property.RootPosition:
                    target.rootPosition = _valueVar.GetValue(_rootPositionValue);
                    break;
                case Property.RootRotation:
                    target.rootRotation = _valueVar.GetValue(_rootRotationValue);
                    break;
                case Property.RuntimeAnimatorController:
                    // Same cast pattern: a value that is not a RuntimeAnimatorController clears
                    // the controller.
                    target.runtimeAnimatorController = _valueVar.GetValue(_runtimeAnimatorControllerValue) as RuntimeAnimatorController;
                    break;
                case Property.Speed:
                    // Speed scales the Animator's playback rate: 2 plays twice as fast and 0
                    // freezes it.
                    target.speed = _valueVar.GetValue(_speedValue);
                    break;
                case Property.StabilizeFeet:
                    target.stabilizeFeet = _valueVar.GetValue(_stabilizeFeetValue);
                    break;
                case Property.UpdateMode:
                    target.updateMode = (AnimatorUpdateMode)_valueVar.GetValue((Enum)_updateModeValue);
                    break;
            }
        }
    }
}
