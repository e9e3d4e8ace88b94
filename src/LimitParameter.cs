/*
 * Obsolete action that limits its serialized Parameter's value. It does this by forwarding to
 * LimitVariableValue.Execute, passing itself as the limit settings.
 */
using UnityEngine;

namespace GameFlow
{
	[AddComponentMenu("")]
	public sealed class LimitParameter : LimitValueAction, IObsolete
	{
		[SerializeField] private Parameter _parameter;

        public Parameter parameter { get { return _parameter; } }

		protected override void OnExecute()
		{
			Execute(parameter, this);
		}

		public static void Execute(Parameter parameter, LimitValueAction limitValueAction)
		{
			LimitVariableValue.Execute(parameter, limitValueAction);
		}
    }
}
