/*
 * Obsolete condition whose evaluation always returns false.
 */
using UnityEngine;

namespace GameFlow
{
	[AddComponentMenu("")]
	public sealed class ListCountCondition : Condition, IObsolete
	{
		protected override bool OnEvaluate()
		{
			return false;
		}
	}
}
