/*
 * Rewrites the text of a Variable in upper or lower case. An indirect Variable is followed to its
 * target first, and the case comes through _caseVar.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Changes the case of the text stored in the specified Variable.")]
	[Help("es", "Cambia a mayúsculas o minúsculas el texto guardado en la Variable especificada.")]
	[AddComponentMenu("")]
	public sealed class ChangeStringCase: Action
	{
		[SerializeField] private Variable _variable;
		[SerializeField] private Case _case ;
		[SerializeField] private Variable _caseVar;


		public ChangeStringCase():base() {}


		protected override void OnExecute()
		{
			Execute(_variable, (Case)_caseVar.GetValue(_case), gameObject);
		}


		public static void Execute(Variable variable, Case toCase, GameObject context = null)
		{
			if(variable == null) return;
			// An indirect Variable only points at another one, so the text is read from and
			// written to the Variable it refers to. A missing target ends the call.
			Variable targetVar = variable.isIndirect? variable.indirection: variable;
			if(targetVar == null) return;

			switch(toCase)
			{
				case Case.Uppercase:
				// The text is read with "" as GetValue's argument, so "Hello" becomes "HELLO".
				// ToUpper and ToLower follow the current culture's casing rules.
				targetVar.SetValue(targetVar.GetValue("").ToUpper(), context);
				break;

				case Case.Lowercase:
				targetVar.SetValue(targetVar.GetValue("").ToLower(), context);
				break;
			}
		}


		public enum Case
		{
			Uppercase,
			Lowercase
		}
	}
}
