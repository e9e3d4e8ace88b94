/*
 * An action that builds a custom event from its source object, a kind string and a data Variable,
 * then dispatches it to all listeners.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Triggers a custom event with specified kind and information.")]
	[Help("es", "Dispara un evento a medida con el tipo e información especificados.")]
	[AddComponentMenu("")]
	public sealed class TriggerCustomEvent : Action
	{
		[SerializeField] string _kind;
		[SerializeField] Variable _kindVar;

		[SerializeField] Variable _data;

		protected override void OnExecute()
		{
			// The kind is read through _kindVar with _kind as fallback; _data is passed as a
			// Variable, not as its value.
			Execute (gameObject, _kindVar.GetValue (_kind), _data);
		}

		/// <summary>
		/// Static entry point, so other code can fire the same event without an instance of this
		/// action.
		/// </summary>
		public static void Execute(GameObject source, string kind, Variable data)
		{
			var ce = CustomEvent.GetEvent(source, kind, data);
			ce.DispatchToAll();
		}
	}
}
