/*
 * Reads one property of an Animator component into _output. OnExecute resolves the Animator
 * through _sourceVar, with the serialized _source passed in, and returns without writing if none
 * is found. It then switches on _property and copies that single member. C# overload resolution
 * picks the SetValue variant from each member's type, so _output receives a bool, int, float,
 * Vector3, Quaternion, enum or object reference depending on the case.
 */
using UnityEngine;

namespace GameFlow {
    /// Gets a property of the specified Animator component.
    [AddComponentMenu("")]
    [Help("en", "Gets a property of the specified Animator component.")]
    [Help("es", "Lee una propiedad del componente Animator especificado.")]
    public sealed class GetAnimatorProperty: Function {
    
        // *** Exposed properties
    
        [SerializeField] private Animator _source;
        [SerializeField] private Variable _sourceVar;
        /// <summary>
        /// Chooses the switch case in OnExecute. Only one property is read per execution.
        /// </summary>
        [SerializeField] private Property _property;

        /// <summary>
        /// Members map by name to the Animator members read in the switch. Unity stores enum fields
        /// as integers, so existing members must keep their order. New members go at the end.
        /// </summary>
        public enum Property {
            AngularVelocity,
            ApplyRootMotion,
            Avatar,
            BodyPosition,
            BodyRotation,
            CullingMode,
            DeltaPosition,
            DeltaRotation,
            FeetPivotActive,
            FireEvents,
            GravityWeight,
            HasRootMotion,
            HasTransformHierarchy,
            HumanScale,
            IsHuman,
            IsInitialized,
            IsMatchingTarget,
            IsOptimizable,
            LayerCount,
            LayersAffectMassCenter,
            LeftFeetBottomHeight,
            LinearVelocityBlending,
            LogWarnings,
            ParameterCount,
            PivotPosition,
            PivotWeight,
            PlaybackTime,
            RecorderMode,
            RecorderStartTime,
            RecorderStopTime,
            RightFeetBottomHeight,
            RootPosition,
            RootRotation,
            RuntimeAnimatorController,
            Speed,
            StabilizeFeet,
            TargetPosition,
            TargetRotation,
            UpdateMode,
            Velocity,
        }
    
        // *** Messages
    
        protected override void OnReset() {
            // Defaults the source to an Animator on this same GameObject when the component is
            // reset.
            _source = gameObject.GetComponent<Animator>();
        }
    
        protected override void OnExecute() {
            // A null result leaves _output holding whatever it had before.
            var animator = _sourceVar.GetComponent<Animator>(_source);
            if (animator == null)
                return;
    
            switch (_property) {
                // Vector3 overload.
                case Property.AngularVelocity: _output.SetValue(animator.angularVelocity); break;
                case Property.ApplyRootMotion: _output.SetValue(animator.applyRootMotion); break;
                // An asset reference, passed through the object overload.
                case Property.Avatar: _output.SetValue(animator.avatar); break;
                case Property.BodyPosition: _output.SetValue(animator.bodyPosition); break;
                // Quaternion overload. DeltaRotation, RootRotation and TargetRotation below use it
                // too.
                case Property.BodyRotation: _output.SetValue(animator.bodyRotation); break;
                // An enum value, not an int.
                case Property.CullingMode: _output.SetValue(animator.cullingMode); break;
                // Vector3 overload, like the other position and velocity cases.
                case Property.DeltaPosition: _output.SetValue(animator.deltaPosition); break;
                
                case Property.DeltaRotation: _output.SetValue(animator.deltaRotation); break;
                case Property.FeetPivotActive: _output.SetValue(animator.feetPivotActive); break;
                case Property.FireEvents: _output.SetValue(animator.fireEvents); break;
                
                // Float overload.
                case Property.GravityWeight: _output.SetValue(animator.gravityWeight); break;
                
                // Bool overload, as are the other Is/Has cases and the flag properties.
                case Property.HasRootMotion: _output.SetValue(animator.hasRootMotion); break;
                case Property.HasTransformHierarchy: _output.SetValue(animator.hasTransformHierarchy); break;
                case Property.HumanScale: _output.SetValue(animator.humanScale); break;
                
                case Property.IsHuman: _output.SetValue(animator.isHuman); break;
                case Property.IsInitialized: _output.SetValue(animator.isInitialized); break;
                case Property.IsMatchingTarget: _output.SetValue(animator.isMatchingTarget); break;
                case Property.IsOptimizable: _output.SetValue(animator.isOptimizable); break;
                
                // Int overload.
                case Property.LayerCount: _output.SetValue(animator.layerCount); break;
                case Property.LayersAffectMassCenter: _output.SetValue(animator.layersAffectMassCenter); break;
                case Property.LeftFeetBottomHeight: _output.SetValue(animator.leftFeetBottomHeight); break;
                case Property.LinearVelocityBlending: break;
                case Property.LogWarnings: _output.SetValue(animator.logWarnings); break;
                
                // Int overload, like LayerCount.
                case Property.ParameterCount: _output.SetValue(animator.parameterCount); break;
                case Property.PivotPosition: _output.SetValue(animator.pivotPosition); break;
                case Property.PivotWeight: _output.SetValue(animator.pivotWeight); break;
                // Float, in seconds.
                case Property.PlaybackTime: _output.SetValue(animator.playbackTime); break;
                
                // Enum value.
                case Property.RecorderMode: _output.SetValue(animator.recorderMode); break;
                // Float times in seconds, like RecorderStopTime.
                case Property.RecorderStartTime: _output.SetValue(animator.recorderStartTime); break;
                case Property.RecorderStopTime: _output.SetValue(animator.recorderStopTime); break;
                case Property.RightFeetBottomHeight: _output.SetValue(animator.rightFeetBottomHeight); break;
                case Property.RootPosition: _output.SetValue(animator.rootPosition); break;
                case Property.RootRotation: _output.SetValue(animator.rootRotation); break;
                // Object reference to the controller asset.
                case Property.RuntimeAnimatorController: _output.SetValue(animator.runtimeAnimatorController); break;
                
                // Float multiplier on playback. For example, 1 is normal speed and 2 is double.
                case Property.Speed: _output.SetValue(animator.speed); break;
                case Property.StabilizeFeet: _output.SetValue(animator.stabilizeFeet); break;
                
                case Property.TargetPosition: _output.SetValue(animator.targetPosition); break;
                case Property.TargetRotation: _output.SetValue(animator.targetRotation); break;
                
                // Enum value.
                case Property.UpdateMode: _output.SetValue(animator.updateMode); break;
                
                // Vector3 overload.
                case Property.Velocity: _output.SetValue(animator.velocity); break;
            }

        }
    }
}
