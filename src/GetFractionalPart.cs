/*
 * Extracts the fractional part of a number and rounds it to _decimals places. The result is
 * written as a float or, with _asInt set, as those digits scaled up and cast to an int.
 */
using System;
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Gets the fractional part of the specified numeric value.")]
	[Help("es", "Devuelve la parte fraccional del valor numérico especificado.")]
	[AddComponentMenu("")]
	public sealed class GetFractionalPart : Function
	{
		#pragma warning disable 0649
		[SerializeField]
		private float _value;
		[SerializeField]
		private Variable _valueVar;
		[SerializeField]
		private int _decimals = 2;
		[SerializeField]
		private bool _asInt = false;
		#pragma warning restore 0649
		
		public float value { get { return _valueVar.GetValue(_value); } }
		
		protected override void OnExecute()
		{
			if (_output != null)
			{
				float num = Execute(value, _decimals, _asInt);
				
				if (_asInt) {
					_output.SetValue( (int) num );
				} else {
					_output.SetValue( num );
				}
			}
		}
		
		public static float Execute(float value, int decimals, bool asInt)
		{
			// Floor for positive values and Ceil for negative ones keep the sign: -2.75 gives
			// -0.75, and 3.14159 gives 0.14159.
			float ret = value - (value >= 0 ? Mathf.Floor(value) : Mathf.Ceil(value));
			ret = (float) Math.Round(ret, decimals);
			
			// With decimals 2, 0.14 becomes 14. Math.Round here uses banker's rounding and throws
			// unless decimals is between 0 and 15.
			return asInt ? (ret * Mathf.Pow(10, decimals)) : ret;
		}
	}
}
