/*
 * A built-in int Variable giving the local minute from 0 to 59, with a two-digit string form.
 */
using System;
using UnityEngine;

namespace GameFlow
{
	[Help("en", "A built-in Variable that returns the minute for the current time.")]
	[Help("es", "Una Variable integrada que devuelve el minuto de la hora actual.")]
	[AddComponentMenu("")]
	public sealed class BuiltinMinute : BuiltinVariable
	{
		public override int intValue
		{
			get { return DateTime.Now.Minute; }
		}

		public override string stringValue
		{
			// Pads to two characters: at minute 5 stringValue is "05", while intValue stays 5.
			get { return Convert.ToString(DateTime.Now.Minute).PadLeft(2, '0'); }
		}

		protected override System.Type GetVariableType()
		{
			return typeof(int);
		}

		protected override string GetVariableId()
		{
			return "Minute";
		}
	}
}
