/*
 * A marker attribute with no data, allowed only on fields.
 */
using System;

namespace GameFlow
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class LeftToggle : Attribute
	{
		public LeftToggle() {}
	}
}
