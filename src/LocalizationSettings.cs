/*
 * Supplies the default language from the Resources asset named Localization and caches it in a
 * static field.
 */
using System;
using UnityEngine;

namespace GameFlow {
	/// <summary>
	/// This ScriptableObject stores the default language.
	/// </summary>
	[HideInSelector]
	[global::System.Serializable]
	public sealed class LocalizationSettings : ScriptableObject {
		[SerializeField]
		private SystemLanguage	_systemLanguage = SystemLanguage.English;
	
		private static Language	_language;

		public static Language GetDefaultLanguage()
		{
			// The cache is never cleared, so later edits to the asset are not seen; when the asset
			// is missing, English is used.
			if ( _language == null ) {
				LocalizationSettings settings = Resources.Load<LocalizationSettings>( "Localization" );
				if ( settings == null )
					_language = Language.GetInstance( SystemLanguage.English );
				else
					_language = Language.GetInstance( settings._systemLanguage );	
			}
			return _language;
		}
	}
}
