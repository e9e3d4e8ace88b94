using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace GameFlow.Tests
{
	/// <summary>The language in force, its changes, and what localized values answer.</summary>
	public class LocalizationTests : TestHost
	{
		private static void Say(Program program, Variable message)
		{
			Set(program.AddAction<LogMessage>(), "_messageVar", message);
		}

		private static string Lines(string text)
		{
			return string.Join(" | ", text.Split('\n').Select(line => line.Trim()).Where(line => line != ""));
		}

		[Fact]
		public void SetLanguageChangesWhatALocalizationAnswersFiresOnLanguageSetAndResetLanguageGoesBack()
		{
			GameϜlow gameFlow = NewGameFlow();
			Localization greeting = gameFlow.AddBlock<Localization>();
			greeting.type = typeof(string);
			greeting.AddItem();
			greeting.AddItem();
			greeting.languages[1] = SystemLanguage.Spanish;
			Set(greeting, "_stringValues", new System.Collections.Generic.List<string> { "Hello", "Hola" });
			BuiltinLanguage language = gameFlow.AddBlock<BuiltinLanguage>();
			OnLanguageSet onSet = gameFlow.AddBlock<OnLanguageSet>();
			onSet.AddAction<HelloWorld>();
			OnStart program = gameFlow.AddBlock<OnStart>();
			Say(program, greeting);
			Say(program, language);
			Set(program.AddAction<SetLanguage>(), "_language", SystemLanguage.Spanish);
			Say(program, greeting);
			Say(program, language);
			program.AddAction<ResumeGame>();    // not paused: its warning is a LocalizedString
			program.AddAction<ResetLanguage>();
			Say(program, greeting);
			Say(program, language);

			Start(12);

			Assert.Equal("Hello | English | Hello, World! | Hola | Spanish"
				+ " | [ GameFlow ]  Ignorando acción 'Resume Game': El juego no está en pausa."
				+ " | Hello, World! | Hello | English", Lines(console));
			Assert.Equal(SystemLanguage.English, language.enumValue);
		}
	}
}
