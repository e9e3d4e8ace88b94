/*
 * A field attribute that stores one System.Type, set once through its constructor.
 */
using System;

namespace GameFlow
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class ParameterType : Attribute
	{
		public ParameterType(Type type)
		{
			this.type = type;
		}

		public Type type { get; private set; }
	}
}
