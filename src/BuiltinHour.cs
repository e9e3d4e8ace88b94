/*
 * A built-in int Variable giving the local hour from 0 to 23, with a two-digit string form for
 * display.
 */
using System;
using UnityEngine;

namespace GameFlow
{
	[Help("en", "A built-in Variable that returns the hour for the current time.")]
	[Help("es", "Una Variable integrada que devuelve la hora actual.")]
	[AddComponentMenu("")]
	public sealed class BuiltinHour : BuiltinVariable
	{
		public override int intValue
		{
			get { return DateTime.Now.Hour; }
		}

		public override string stringValue
		{
			// Pads to two characters: at 7 o'clock intValue is 7 and stringValue is "07"; at 14 it
			// stays "14".
			get { return Convert.ToString(DateTime.Now.Hour).PadLeft(2, '0'); }
		}

		protected override System.Type GetVariableType()
		{
			return typeof(int);
		}

		protected override string GetVariableId()
		{
			return "Hour";
		}
	}
}
