/*
 * A built-in SystemLanguage Variable reporting the systemLanguage of GameSettings.language, read
 * anew on each access.
 */
using System;
using UnityEngine;

namespace GameFlow
{
	[Help("en", "A built-in Variable that returns the current language.")]
	[Help("es", "Una Variable integrada que devuelve el idioma en uso.")]
	[AddComponentMenu("")]
	public sealed class BuiltinLanguage : BuiltinVariable
	{
		public override Enum enumValue
		{
			// No play-mode check, so edit-mode reads also reflect GameSettings.language.
			get { return GameSettings.language.systemLanguage; }
		}

		protected override System.Type GetVariableType()
		{
			return typeof(SystemLanguage);
		}

		protected override string GetVariableId()
		{
			return "Language";
		}
	}
}
