/*
 * Adds to ListAction a flag, onlyActive, whose getter reads _onlyActiveVar with the serialized
 * _onlyActive passed in; no other logic is declared here.
 */
using UnityEngine;

namespace GameFlow {
	[AddComponentMenu("")]
	[Help("en", "Completes the specified output List with the currently selected objects.")]
	[Help("es", "Completa la List especificada con los objetos seleccionados.")]
	public sealed class GetSelection : ListAction {
		[SerializeField]
		private bool _onlyActive;
		[SerializeField]
		private Variable _onlyActiveVar;

		public bool onlyActive {
			get { return _onlyActiveVar.GetValue(_onlyActive); }
		}
	}
}
