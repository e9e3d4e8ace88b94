/*
 * Assigns one CanvasGroup setting chosen by _property. The group is resolved through
 * _targetVar.GetComponent and the value through _valueVar.GetValue, each given its inspector
 * field, and OnReset picks a CanvasGroup on the same GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GameFlow {

	[AddComponentMenu("")]
	[Help("en", "Modifies the value of a property of the specified CanvasGroup component.")]
	[Help("es", "Modifica el valor de una propiedad del componente CanvasGroup especificado.")]
	public sealed class SetCanvasGroupProperty: Action {
		public enum Property {
			Alpha,
			BlocksRaycasts,
			IgnoreParentGroups,
			Interactable,
		};

		
		
		// target
		[SerializeField] CanvasGroup _target;
		[SerializeField] Variable _targetVar;

		// property
		[SerializeField] Property _property;

		// value
		[SerializeField] float _alphaValue;
		[SerializeField] bool _blocksRaycastsValue;
		[SerializeField] bool _ignoreParentGroupsValue;
		[SerializeField] bool _interactableValue;
		[SerializeField] Variable _valueVar;

		//---------------------------------

		protected override void OnReset() {
			_target = gameObject.GetComponent<CanvasGroup>();
		}

		protected override void OnExecute() {
			var target = _targetVar.GetComponent<CanvasGroup>(_target);
			if(target == null) return;
            
            switch(_property) {
				// alpha multiplies the opacity of every UI element under the group, on a 0 to 1
				// scale.
				case Property.Alpha: target.alpha = _valueVar.GetValue(_alphaValue); break;
				case Property.BlocksRaycasts: target.blocksRaycasts = _valueVar.GetValue(_blocksRaycastsValue);  break;
				// When true, CanvasGroups on parent objects no longer affect this one.
				case Property.IgnoreParentGroups: target.ignoreParentGroups = _valueVar.GetValue(_ignoreParentGroupsValue); break;
				case Property.Interactable: target.interactable = _valueVar.GetValue(_interactableValue); break;
			}
		}
	}
}
