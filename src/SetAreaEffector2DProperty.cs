/*
 * Sets one chosen property of an AreaEffector2D, the 2D physics effector that applies force to
 * bodies inside its collider area. The new value is read through the single _valueVar with the
 * serialized field for the selected property passed in, and only that property is written. OnReset
 * points the target at the effector on the same GameObject. OnExecute resolves the target through
 * _targetVar before switching on _property.
 */
using System;
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("")]
    [Help("en", "Sets a property of the specified AreaEffector2D component.")]
    [Help("es", "Modifica una propiedad del componente AreaEffector2D especificado.")]
    public sealed class SetAreaEffector2DProperty : Action
    {
        public enum Property
        {
            AngularDrag,
            ColliderMask,
            Drag,
            ForceAngle,
            ForceMagnitude,
            ForceTarget,
            ForceVariation,
            UseColliderMask,
            UseGlobalAngle
        }
        
        [SerializeField]
        private AreaEffector2D _target;
        [SerializeField]
        private Variable _targetVar;
        [SerializeField]
        private Property _property;
        [SerializeField]
        private float _angularDragValue;
        /// <summary>
        /// Kept as a LayerMask for editing, but written as the plain int bit mask that colliderMask
        /// takes.
        /// </summary>
        [SerializeField]
        private LayerMask _colliderMaskValue;
        [SerializeField]
        private float _dragValue;
        /// <summary>
        /// Degrees; with useGlobalAngle false the angle is relative to the effector's own rotation,
        /// and with true it is in world space.
        /// </summary>
        [SerializeField]
        private float _forceAngleValue;
        [SerializeField]
        private float _forceMagnitudeValue;
        /// <summary>
        /// Sets whether force is applied at the rigidbody's center of mass or at the collider's
        /// position.
        /// </summary>
        [SerializeField]
        private EffectorSelection2D _forceTargetValue;
        [SerializeField]
        private float _forceVariationValue;
        /// <summary>
        /// When false, the effector follows the global collision matrix and colliderMask is not
        /// used.
        /// </summary>
        [SerializeField]
        private bool _useColliderMaskValue;
        [SerializeField]
        private bool _useGlobalAngleValue;
        [SerializeField]
        private Variable _valueVar;

        protected override void OnReset()
        {
            _target = gameObject.GetComponent<AreaEffector2D>();
        }

        protected override void OnExecute()
        {
            var target = _targetVar.GetComponent<AreaEffector2D>(_target);
            if (target == null)
            {
                return;
            }
            
            switch (_property)
            {
                case Property.AngularDrag:
                    target.angularDrag = _valueVar.GetValue(_angularDragValue);
                    break;
                case Property.ColliderMask:
                    // The LayerMask is cast to int first, which also picks the int overload of
                    // GetValue; for example, layers 0 and 3 give mask 9.
                    target.colliderMask = _valueVar.GetValue((int)_colliderMaskValue);
                    break;
                case Property.Drag:
                    target.drag = _valueVar.GetValue(_dragValue);
                    break;
                case Property.ForceAngle:
                    target.forceAngle = _valueVar.GetValue(_forceAngleValue);
                    break;
                case Property.ForceMagnitude:
                    target.forceMagnitude = _valueVar.GetValue(_forceMagnitudeValue);
                    break;
                case Property.ForceTarget:
                    // The enum is boxed to Enum to reach the Enum overload of GetValue, and the
                    // result is cast back to EffectorSelection2D.
                    target.forceTarget = (EffectorSelection2D)_valueVar.GetValue((Enum)_forceTargetValue);
                    break;
                case Property.ForceVariation:
                    target.forceVariation = _valueVar.GetValue(_forceVariationValue);
                    break;
                case Property.UseColliderMask:
                    target.useColliderMask = _valueVar.GetValue(_useColliderMaskValue);
                    break;
                case Property.UseGlobalAngle:
                    target.useGlobalAngle = _valueVar.GetValue(_useGlobalAngleValue);
                    break;
            }
        }
    }
}
