/*
 * A marker attribute with no data, allowed on classes and enums.
 */
using System;

namespace GameFlow
{
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Enum)]
	public sealed class HideInSelector : Attribute
	{
		public HideInSelector()
		{
		}
	}
}
