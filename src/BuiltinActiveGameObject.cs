/*
 * A built-in GameObject Variable whose value comes from a static delegate, and only outside play
 * mode while ProgramExecutor reports it is executing.
 */
using UnityEngine;
using Object = UnityEngine.Object;

namespace GameFlow
{
	[Help("en", "A built-in Variable that returns the active GameObject (the one shown in the inspector).")]
	[Help("es", "Una Variable integrada que devuelve el GameObject activo (el mostrado en el inspector).")]
	[AddComponentMenu("")]
	public sealed class BuiltinActiveGameObject : BuiltinVariable
	{
		public delegate GameObject GetActiveGameObjectDelegate();

		/// <summary>
		/// Static, so one assignment serves every instance of this component.
		/// </summary>
		public static GetActiveGameObjectDelegate Delegate;

		public override Object objectValue
		{
			// Returns null in play mode, when ProgramExecutor.executing is false, or when no
			// delegate is set; otherwise it calls the delegate.
			get { return Application.isPlaying || !ProgramExecutor.executing || Delegate == null ? null : Delegate(); }
		}

		protected override System.Type GetVariableType()
		{
			return typeof(GameObject);
		}

		protected override string GetVariableId()
		{
			return "Active GameObject";
		}
	}
}
