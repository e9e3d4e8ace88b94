namespace GameFlow
{
	/// <summary>
	/// Just like the execution of the (Program) attached to the (EventTrigger) with its (OnLanguageSet) event,
	/// this program is executed whenever a (LanguageEvent) is fired in the listening range of this program.
	/// </summary>
	[Help("en","Program to be executed when the app language is set or changed.")]
	[Help("es","Programa que se ejecutar\u00e1 cuando se establezca o cambie el idioma activo.")]
	[UnityEngine.AddComponentMenu("")]
	public sealed class OnLanguageSet : EventProgram
	{
		protected override void OnLoad()
		{
			// Game settings are initialized on load so a language event can be raised and
			// received.
			GameSettings.Init();
		}

		protected override void RegisterAsListener()
		{
			// Static list only; no parameters are set from the language event.
			LanguageEvent.AddListener(this);
		}

		protected override void UnRegisterAsListener()
		{
			LanguageEvent.RemoveListener(this);
		}
	}
}
