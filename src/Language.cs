/*
 * Caches one Language per SystemLanguage and gives each a two-letter code, looked up by the enum
 * member's name. GetInstance creates an entry on the first request for a language and returns that
 * same object afterwards, so two Languages for one SystemLanguage are the same reference.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// A language, with its two-letter ISO 639-1 code. There is one instance per SystemLanguage.
	/// </summary>
	public sealed class Language
	{
		/// <summary>
		/// Filled only by GetInstance, with one entry per SystemLanguage requested.
		/// </summary>
		private static Dictionary<SystemLanguage, Language> _instances = new Dictionary<SystemLanguage, Language>();

		/// <summary>
		/// Keyed by the SystemLanguage member name, not its value; the three Chinese names share
		/// "zh", so their Language objects differ yet find the same LocalizedString text.
		/// </summary>
		private static Dictionary<string, string> _codes = new Dictionary<string, string> {
			{ "Afrikaans", "af" }, { "Arabic", "ar" }, { "Basque", "eu" }, { "Belarusian", "be" },
			{ "Bulgarian", "bg" }, { "Catalan", "ca" }, { "Chinese", "zh" }, { "ChineseSimplified", "zh" },
			{ "ChineseTraditional", "zh" }, { "Czech", "cs" }, { "Danish", "da" }, { "Dutch", "nl" },
			{ "English", "en" }, { "Estonian", "et" }, { "Faroese", "fo" }, { "Finnish", "fi" },
			{ "French", "fr" }, { "German", "de" }, { "Greek", "el" }, { "Hebrew", "he" },
			{ "Hungarian", "hu" }, { "Icelandic", "is" }, { "Indonesian", "id" }, { "Italian", "it" },
			{ "Japanese", "ja" }, { "Korean", "ko" }, { "Latvian", "lv" }, { "Lithuanian", "lt" },
			{ "Norwegian", "no" }, { "Polish", "pl" }, { "Portuguese", "pt" }, { "Romanian", "ro" },
			{ "Russian", "ru" }, { "SerboCroatian", "sh" }, { "Slovak", "sk" }, { "Slovenian", "sl" },
			{ "Spanish", "es" }, { "Swedish", "sv" }, { "Thai", "th" }, { "Turkish", "tr" },
			{ "Ukrainian", "uk" }, { "Vietnamese", "vi" }, { "Hindi", "hi" }
		};

		public SystemLanguage systemLanguage { get; private set; }

		/// <summary>
		/// Two-letter code, e.g. "en"; empty for a language without one.
		/// </summary>
		public string code { get; private set; }

		private Language(SystemLanguage systemLanguage)
		{
			this.systemLanguage = systemLanguage;
			string code;
			// A name missing here, such as Unknown, gets an empty code.
			this.code = _codes.TryGetValue(systemLanguage.ToString(), out code) ? code : "";
		}

		public static Language GetInstance(SystemLanguage systemLanguage)
		{
			Language language;
			// Example: calling GetInstance(SystemLanguage.French) twice builds one Language with
			// code "fr" and returns that same object both times.
			if (!_instances.TryGetValue(systemLanguage, out language))
			{
				language = new Language(systemLanguage);
				_instances[systemLanguage] = language;
			}
			return language;
		}
	}
}
