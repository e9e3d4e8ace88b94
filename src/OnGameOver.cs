namespace GameFlow
{
	/// <summary>
	/// Just like the execution of the (Program) attached to the (EventTrigger) with its (OnGameOver) event,
	/// this program is executed whenever a (GameOverEvent) is fired in the listening range of this program.
	/// </summary>
	[Help("en","Program to be executed when a notification from GameOver is received.")]
	[Help("es","Programa que se ejecutar\u00e1 cuando se reciba una notificaci\u00f3n por parte de GameOver.")]
	[UnityEngine.AddComponentMenu("")]
	public sealed class OnGameOver : EventProgram
	{
		protected override void RegisterAsListener()
		{
			// Static list only; game over carries no parameters to set.
			GameOverEvent.AddListener(this);
		}

		protected override void UnRegisterAsListener()
		{
			// Removal mirrors the registration above.
			GameOverEvent.RemoveListener(this);
		}
	}
}
