/*
 * Sets enabled to false on the Collider2D returned by _targetVar.GetComponent with _target passed
 * in; a null collider is ignored.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Disables the specified Collider2D component.")]
	[Help("es", "Deshabilita el componente Collider2D especificado.")]
	[AddComponentMenu("")]
	public sealed class DisableCollider2D : Action
	{
		[SerializeField]
		private Collider2D _target;

		[SerializeField]
		private Variable _targetVar;

		protected override void OnExecute()
		{
			Execute(_targetVar.GetComponent<Collider2D>(_target));
		}

		public static void Execute(Collider2D collider)
		{
			if (collider != null)
				collider.enabled = false;
		}
	}
}
