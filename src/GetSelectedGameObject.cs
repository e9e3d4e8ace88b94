/*
 * The class body is empty, so all behaviour comes from the Function base class.
 */
using UnityEngine;

namespace GameFlow {
	[AddComponentMenu("")]
	[Help("en", "Returns the currently selected GameObject.")]
	[Help("es", "Devuelve el GameObject seleccionado actualmente.")]
	public sealed class GetSelectedGameObject : Function {
	}
}
