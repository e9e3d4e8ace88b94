namespace GameFlow
{
	/// <summary>
	/// Just like the execution of the (Program) attached to the (EventTrigger) with its (OnGameResume) event,
	/// this program is executed whenever a (GameResumeEvent) is fired in the listening range of this program.
	/// </summary>
	[Help("en","Program to be executed when the game gets resume after a notification from ResumeGame.")]
	[Help("es","Programa que se ejecutar\u00e1 cuando el juego se reanude tras una notificaci\u00f3n por parte de ResumeGame.")]
	[UnityEngine.AddComponentMenu("")]
	public sealed class OnGameResume : EventProgram
	{
		protected override void RegisterAsListener()
		{
			// Static list only; resume carries no parameters.
			GameResumeEvent.AddListener(this);
		}

		protected override void UnRegisterAsListener()
		{
			// Removal mirrors the registration above.
			GameResumeEvent.RemoveListener(this);
		}
	}
}
