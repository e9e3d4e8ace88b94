namespace GameFlow
{
	/// <summary>
	/// Settings of the running game. The language starts as the default language of
	/// LocalizationSettings.
	/// </summary>
	public static class GameSettings
	{
		private static Language _language;

		/// <summary>
		/// The language in force. Setting it notifies OnLanguageSet programs.
		/// </summary>
		public static Language language
		{
			get
			{
				Init();
				return _language;
			}
			set
			{
				_language = value;
				new LanguageEvent(_language).DispatchToAll();
			}
		}

		public static void Init()
		{
			if (_language == null)
				_language = LocalizationSettings.GetDefaultLanguage();
		}
	}
}
