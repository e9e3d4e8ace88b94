/*
 * A field attribute that carries one text string, set once through its constructor.
 */
using System;

namespace GameFlow
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class DisplayAs : Attribute
	{
		public DisplayAs(string text)
		{
			this.text = text;
		}

		public string text { get; private set; }
	}
}
