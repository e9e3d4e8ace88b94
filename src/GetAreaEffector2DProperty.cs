/*
 * Reads one property of an AreaEffector2D component into _output. The effector is resolved through
 * _sourceVar with _source passed in, and nothing is written if it is missing. _property selects
 * one member per execution, and the SetValue overload follows that member's type.
 */
using UnityEngine;

namespace GameFlow {
    /// Gets a property of the specified AreaEffector2D component.
    [AddComponentMenu("")]
    [Help("en", "Gets a property of the specified AreaEffector2D component.")]
    [Help("es", "Lee una propiedad del componente AreaEffector2D especificado.")]
    public sealed class GetAreaEffector2DProperty: Function {
    
        // *** Exposed properties
    
        [SerializeField] private AreaEffector2D _source;
        [SerializeField] private Variable _sourceVar;
        /// <summary>
        /// Chooses the switch case in OnExecute.
        /// </summary>
        [SerializeField] private Property _property;

        /// <summary>
        /// Saved as integers by Unity, so new members go at the end to keep existing components
        /// reading the same property.
        /// </summary>
        public enum Property {
            AngularDrag,
            ColliderMask,
            Drag,
            ForceAngle,
            ForceMagnitude,
            ForceTarget,
            ForceVariation,
            UseColliderMask,
            UseGlobalAngle,
        }
    
        // *** Messages
    
        protected override void OnReset() {
            // Defaults the source to an effector on this same GameObject.
            _source = gameObject.GetComponent<AreaEffector2D>();
        }
    
        protected override void OnExecute() {
            // A null result leaves _output unchanged.
            var source = _sourceVar.GetComponent<AreaEffector2D>(_source);
            if (source == null)
                return;

            switch (_property) {
                case Property.AngularDrag: _output.SetValue(source.angularDrag); break;
                // An int layer mask: bit n set means layer n. For example, layers 0 and 3 give 1 +
                // 8 = 9.
                case Property.ColliderMask: _output.SetValue(source.colliderMask); break;
                case Property.Drag: _output.SetValue(source.drag); break;
                // Float angle in degrees. Whether it is world or local depends on useGlobalAngle.
                case Property.ForceAngle: _output.SetValue(source.forceAngle); break;
                case Property.ForceMagnitude: _output.SetValue(source.forceMagnitude); break;
                // Enum value saying whether force applies at the collider or the rigidbody.
                case Property.ForceTarget: _output.SetValue(source.forceTarget); break;
                // Float. Together with forceMagnitude, these give the base force and its random
                // range.
                case Property.ForceVariation: _output.SetValue(source.forceVariation); break;
                case Property.UseColliderMask: _output.SetValue(source.useColliderMask); break;
                case Property.UseGlobalAngle: _output.SetValue(source.useGlobalAngle); break;
            }
        }
        
    }
}
