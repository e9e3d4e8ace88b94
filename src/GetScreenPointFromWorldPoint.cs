/*
 * Projects a 3D world position, read through _positionVar, to screen pixels with the main camera
 * and writes the X and Y to the output as a Vector2.
 */
using UnityEngine;

namespace GameFlow {
	[AddComponentMenu("")]
	[Help("en", "Gets a 2D screen point from the specified 3D world point.")]
	[Help("es", "Obtiene un punto 2D de pantalla a partir del punto 3D especificado.")]
	public sealed class GetScreenPointFromWorldPoint : Function {
		[SerializeField]
		private Vector3 _position;
		[SerializeField]
		private Variable _positionVar;

		public Vector3 position {
			get { return _positionVar.GetValue(_position); }
		}

		protected override void OnExecute() {
			if (_output == null) {
				return;
			}

			_output.SetValue(Execute(position));
		}

		public static Vector2 Execute(Vector3 position) {
			// Without a camera tagged MainCamera the result is Vector2.zero, the same as a real
			// point at the screen's bottom-left corner.
			if (Camera.main == null) {
				return Vector2.zero;
			}

			// The cast drops the Z component, which holds the point's depth from the camera.
			return (Vector2)Camera.main.WorldToScreenPoint(position);
		}
	}
}
