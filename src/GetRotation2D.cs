using UnityEngine;

namespace GameFlow {
	[AddComponentMenu("")]
	[Help("en", "Gets the rotation (Z axis only, in Euler angles) of the specified object.")]
	[Help("es", "Obtiene la rotación (el eje Z sólo, en ángulos Euler) del objeto especificado.")]
	public sealed class GetRotation2D : Function {
		[SerializeField]
		private Transform _source;
		[SerializeField]
		private Variable _sourceVar;

		/// <summary>
		/// Writes only the Z angle as a float. A Transform turned by -90 degrees on Z gives 270.
		/// </summary>
		protected override void OnExecute() {
			if (_output == null) {
				return;
			}

			// The variable takes priority, and the serialized transform is used when no variable
			// is set.
			Transform t = _sourceVar.GetComponent<Transform>(_source);

			if (t != null) {
				_output.SetValue(t.rotation.eulerAngles.z);
			}
		}
	}
}
