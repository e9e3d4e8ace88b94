/*
 * A built-in int Variable giving the local day of the month, from 1 to 31, read from DateTime.Now
 * on each access.
 */
using System;
using UnityEngine;

namespace GameFlow
{
	[Help("en", "A built-in Variable that returns the day of the month for the current date.")]
	[Help("es", "Una Variable integrada que devuelve el día del mes de la fecha actual.")]
	[AddComponentMenu("")]
	public sealed class BuiltinDay : BuiltinVariable
	{
		public override int intValue
		{
			// Reads the clock on every access, so two reads can differ across midnight.
			get { return DateTime.Now.Day; }
		}

		protected override System.Type GetVariableType()
		{
			return typeof(int);
		}

		protected override string GetVariableId()
		{
			return "Day";
		}
	}
}
