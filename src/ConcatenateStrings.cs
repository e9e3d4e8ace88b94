/*
 * Joins two strings, each read through its own Variable with the matching field as argument, and
 * writes the result to the output Variable.
 */
using UnityEngine;
using UnityEngine.Serialization;

namespace GameFlow
{
	[Help("en", "Concatenates two strings and saves the result in the specified output Variable.")]
	[Help("es", "Concatena dos cadenas y guarda el resultado en la Variable de salida especificada.")]
	[AddComponentMenu("")]
	public sealed class ConcatenateStrings: Function
	{
		#pragma warning disable 0414
		/// <summary>
		/// FormerlySerializedAs lets data saved under the older names _string1 and _string2 load
		/// into these fields.
		/// </summary>
		[SerializeField, FormerlySerializedAs("_string1")]
		private Variable _str1Var;
		[SerializeField, FormerlySerializedAs("_string2")]
		private Variable _str2Var;
		#pragma warning restore 0414

		[SerializeField] private string _str1 = "";
		[SerializeField] private string _str2 = "";


		public ConcatenateStrings():base() {}


		public string string1
		{
			get {return _str1Var.GetValue(_str1);}
		}

		public string string2
		{
			get {return _str2Var.GetValue(_str2);}
		}


		protected override void OnExecute()
		{
			if(_output == null) return;
			// Nothing is written when there is no output. C# treats a null operand as empty, so
			// "Score: " and "10" give "Score: 10".
			_output.SetValue(this.string1 + this.string2, gameObject);
		}
	}
}
