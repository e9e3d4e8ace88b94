namespace GameFlow
{
	/// <summary>
	/// Just like the execution of the (Program) attached to the (EventTrigger) with its (OnGamePause) event,
	/// this program is executed whenever a (GamePauseEvent) is fired in the listening range of this program.
	/// </summary>
	[Help("en","Program to be executed when the game gets paused after a notification from PauseGame.")]
	[Help("es","Programa que se ejecutar\u00e1 cuando el juego entre en pausa tras una notificaci\u00f3n por parte de PauseGame.")]
	[UnityEngine.AddComponentMenu("")]
	public sealed class OnGamePause : EventProgram
	{
		protected override void RegisterAsListener()
		{
			// Set before listening so the program still runs while the game is paused, which is
			// exactly when this event fires.
			ignorePause = true;
			// Static list only; the pause event sets no parameters.
			GamePauseEvent.AddListener(this);
		}

		protected override void UnRegisterAsListener()
		{
			GamePauseEvent.RemoveListener(this);
		}
	}
}
