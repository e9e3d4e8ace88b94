/*
 * Writes the X and Y of the resolved Transform's local scale to the output as a Vector2. The cast
 * drops Z, so (2, 3, 4) becomes (2, 3).
 */
using UnityEngine;

namespace GameFlow {
	[AddComponentMenu("")]
	[Help("en", "Gets the 2D local scale of the specified object.")]
	[Help("es", "Devuelve la escala local 2D del objeto especificado.")]
	public sealed class GetScale2D : Function {
		[SerializeField]
		private Transform _source;
		[SerializeField]
		private Variable _sourceVar;

		protected override void OnExecute() {
			if (_output == null) {
				return;
			}

			Transform t = _sourceVar.GetComponent<Transform>(_source);

			if (t != null) {
				_output.SetValue((Vector2)t.localScale);
			}
		}
	}
}
