/*
 * Reads the world rotation of the Transform that _targetVar.GetComponent resolves from _target and
 * writes it to the output as Euler angles in degrees (a Vector3), doing nothing without an output
 * or transform.
 */
using UnityEngine;

namespace GameFlow {
	[AddComponentMenu("")]
	[Help("en", "Gets the rotation (in Euler angles) of the specified object.")]
	[Help("es", "Obtiene la rotación (como ángulos Euler) del objeto especificado.")]
	public sealed class GetRotation : Function {
		[SerializeField]
		private Transform _target;
		[SerializeField]
		private Variable _targetVar;

		protected override void OnExecute() {
			if (_output == null) {
				return;
			}

			Transform t = _targetVar.GetComponent<Transform>(_target);

			if (t != null) {
				_output.SetValue(t.rotation.eulerAngles);
			}
		}
	}
}
