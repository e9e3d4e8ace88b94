/*
 * Sets one property of a UI Shadow effect when the action executes. The Shadow comes from
 * _targetVar with _target passed in, and the new value comes from _valueVar with the field
 * matching _property passed in; nothing happens if no Shadow is found.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GameFlow {
    [AddComponentMenu("")]
    [Help("en", "Sets a property of the specified Shadow.")]
    [Help("es", "Modifica una propiedad del componente Shadow especificado.")]
    public sealed class SetShadowProperty : Action {
        public enum Property {
            EffectColor,
            EffectDistance,
            UseGraphicAlpha
        }
        [SerializeField] Shadow _target;
        [SerializeField] Variable _targetVar;
        [SerializeField] Property _property;
        [SerializeField] Color _effectColorValue;
        [SerializeField] Vector2 _effectDistanceValue;
        [SerializeField] bool _useGraphicAlphaValue;
        [SerializeField] Variable _valueVar;
        /// <summary>
        /// Defaults the target to a Shadow on the same GameObject.
        /// </summary>
        protected override void OnReset() {
            _target = gameObject.GetComponent<Shadow>();
        }
        protected override void OnExecute() {
            var obj = _targetVar.GetComponent<Shadow>(_target);
            // When no Shadow resolves, no value is read and nothing changes.
            if (obj == null) return;
            switch (_property) {
                case Property.EffectColor: obj.effectColor = _valueVar.GetValue(_effectColorValue); break;
                // The distance is a Vector2 offset of the shadow from its graphic.
                case Property.EffectDistance: obj.effectDistance = _valueVar.GetValue(_effectDistanceValue); break;
                case Property.UseGraphicAlpha: obj.useGraphicAlpha = _valueVar.GetValue(_useGraphicAlphaValue); break;
            }
        }
    }
}
