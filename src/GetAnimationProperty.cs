/*
 * Reads one property of an Animation component into _output. The component is resolved through
 * _sourceVar, and _property selects which member is copied. A missing component writes nothing.
 */
using UnityEngine;

namespace GameFlow {
    /// Gets a property of the specified Animation component.
    [AddComponentMenu("")]
    [Help("en", "Gets a property of the specified Animation component.")]
    [Help("es", "Lee una propiedad del componente Animation especificado.")]
    public sealed class GetAnimationProperty: Function {
    
        // *** Exposed properties
    
        [SerializeField] private Animation _source;
        [SerializeField] private Variable _sourceVar;
        /// <summary>
        /// Chooses the switch case in OnExecute.
        /// </summary>
        [SerializeField] private Property _property;

        /// <summary>
        /// Unity serializes enum fields by their integer value, so reordering or inserting members
        /// changes which property saved components read. Add new ones at the end.
        /// </summary>
        public enum Property {
            AnimatePhysics,
            Clip,
            CullingType,
            IsPlaying,
            LocalBounds,
            PlayAutomatically,
            WrapMode,
        }
    
        // *** Messages
    
        protected override void OnReset() {
            // Defaults the source to an Animation on this same GameObject.
            _source = gameObject.GetComponent<Animation>();
        }
    
        protected override void OnExecute() {
            // The serialized _source is handed to _sourceVar.GetComponent. If the result is null,
            // _output keeps its previous value.
            var animation = _sourceVar.GetComponent<Animation>(_source);
            if (animation == null)
                return;
    
            // The SetValue overload is picked by each member's type. For example, isPlaying gives
            // a bool, clip an object reference and wrapMode an enum.
            switch (_property) {
                case Property.AnimatePhysics: _output.SetValue(animation.animatePhysics); break;
                case Property.Clip: _output.SetValue(animation.clip); break;
                case Property.CullingType: _output.SetValue(animation.cullingType); break;
                case Property.IsPlaying: _output.SetValue(animation.isPlaying); break;
                case Property.LocalBounds: _output.SetValue(animation.localBounds); break;
                case Property.PlayAutomatically: _output.SetValue(animation.playAutomatically); break;
                case Property.WrapMode: _output.SetValue(animation.wrapMode); break;
            }
        }
    }
}
