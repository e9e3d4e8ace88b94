/*
 * Writes the local scale of the resolved Transform to the output as a Vector3. This is the scale
 * relative to its parent, not the world scale.
 */
using UnityEngine;

namespace GameFlow {
	[AddComponentMenu("")]
	[Help("en", "Gets the 3D local scale of the specified object.")]
	[Help("es", "Devuelve la escala local 3D del objeto especificado.")]
	public sealed class GetScale : Function {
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
				_output.SetValue(t.localScale);
			}
		}
	}
}
