/*
 * Disables a Behaviour: a Block through its own SetEnabled(false), and any other Behaviour through
 * its enabled flag. A null argument does nothing.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Disables the specified Behaviour component.")]
	[Help("es", "Desactiva el componente de comportamiento (Behaviour) especificado.")]
	[AddComponentMenu("")]
	public sealed class DisableBehaviour : Action
	{
		[SerializeField]
		private Behaviour _target;

		[SerializeField]
		private Variable _targetVar;

		protected override void OnExecute()
		{
			Execute(_targetVar.GetComponent<Behaviour>(_target));
		}

		public static void Execute(Behaviour behaviour)
		{
			var b = behaviour as Block;

			if (b != null)
			{
				b.SetEnabled(false);
				return;
			}

			if (behaviour != null)
				behaviour.enabled = false;
		}
	}
}
