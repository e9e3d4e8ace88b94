namespace GameFlow
{
	/// <summary>
	/// Just like the execution of the (Program) attached to the (EventTrigger) with its (OnGameStart) event,
	/// this program is executed whenever a (GameStartEvent) is fired in the listening range of this program.
	/// </summary>
	[Help("en","Program to be executed when a notification from StartGame is received.")]
	[Help("es","Programa que se ejecutar\u00e1 cuando se reciba una notificaci\u00f3n por parte de StartGame.")]
	[UnityEngine.AddComponentMenu("")]
	public sealed class OnGameStart : EventProgram
	{
		protected override void RegisterAsListener()
		{
			// Static list only; game start carries no parameters.
			GameStartEvent.AddListener(this);
		}

		protected override void UnRegisterAsListener()
		{
			// Removal mirrors the registration above.
			GameStartEvent.RemoveListener(this);
		}
	}
}
