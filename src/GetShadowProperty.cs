/*
 * Copies the effect colour, effect distance or alpha flag of a UI Shadow into the output variable.
 * The Shadow is resolved through _sourceVar.GetComponent with _source passed in, and reset
 * prefills _source from the same GameObject.
 */
using UnityEngine;

namespace GameFlow {
	[AddComponentMenu("")]
	[Help("en", "Gets a property of the specified Shadow component.")]
	[Help("es", "Lee una propiedad del componente Shadow especificado.")]
	public sealed class GetShadowProperty : Function {
		public enum Property {
			EffectColor,
			EffectDistance,
			UseGraphicAlpha
		}

		[SerializeField]
		private UnityEngine.UI.Shadow _source;
		[SerializeField]
		private Variable _sourceVar;
		[SerializeField]
		private Property _property;

		protected override void OnReset() {
			// _source stays null when the GameObject has no Shadow.
			_source = gameObject.GetComponent<UnityEngine.UI.Shadow>();
		}

		protected override void OnExecute() {
			var c = _sourceVar.GetComponent<UnityEngine.UI.Shadow>(_source);
			// Without a resolved Shadow nothing is written.
			if (c == null) {
				return;
			}

			switch (_property) {
				case Property.EffectColor:
					_output.SetValue(c.effectColor);
					break;
				case Property.EffectDistance:
					// effectDistance is a Vector2 offset of the shadow from the graphic.
					_output.SetValue(c.effectDistance);
					break;
				case Property.UseGraphicAlpha:
					// useGraphicAlpha is a bool telling whether the shadow's alpha is multiplied
					// by the graphic's alpha.
					_output.SetValue(c.useGraphicAlpha);
					break;
			}
		}
	}
}
