/*
 * Sets enabled to false on the 3D Collider returned by _targetVar.GetComponent with _target passed
 * in; a null collider is ignored.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Disables the specified Collider component.")]
	[Help("es", "Deshabilita el componente Collider especificado.")]
	[AddComponentMenu("")]
	public sealed class DisableCollider : Action
	{
		[SerializeField]
		private Collider _target;

		[SerializeField]
		private Variable _targetVar;

		protected override void OnExecute()
		{
			Execute(_targetVar.GetComponent<Collider>(_target));
		}

		public static void Execute(Collider collider)
		{
			if (collider != null)
				collider.enabled = false;
		}
	}
}
