/*
 * Action carrying a serialized output Variable, exposed read-only.
 */
using UnityEngine;

namespace GameFlow
{
	public abstract class Function : Action
	{
		[SerializeField] protected Variable _output;

		protected Function() {}
		
		public Variable output { get { return _output; } }
	}
}
