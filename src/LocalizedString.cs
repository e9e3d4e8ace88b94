using System.Collections.Generic;

namespace GameFlow
{
	/// <summary>
	/// A text with one value per language code, e.g.
	/// <c>LocalizedString.Create().Add("en", "Yes").Add("es", "Sí")</c>. As a string it gives the
	/// text of the language in force, else the default language's (LocalizationSettings), else the
	/// first added.
	/// </summary>
	public sealed class LocalizedString
	{
		private Dictionary<string, string> _texts = new Dictionary<string, string>();
		private string _first;

		private LocalizedString()
		{
		}

		public static LocalizedString Create()
		{
			return new LocalizedString();
		}

		public LocalizedString Add(string languageCode, string text)
		{
			if (_texts.Count == 0) _first = text;
			_texts[languageCode] = text;
			return this;
		}

		public override string ToString()
		{
			string text;
			if (_texts.TryGetValue(GameSettings.language.code, out text)) return text;
			if (_texts.TryGetValue(LocalizationSettings.GetDefaultLanguage().code, out text)) return text;
			return _first ?? "";
		}
	}
}
