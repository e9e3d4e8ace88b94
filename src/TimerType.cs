namespace GameFlow
{
	/// <summary>Countdown expires after its duration; Stopwatch counts up with no limit.</summary>
	public enum TimerType
	{
		Countdown,
		Stopwatch
	}
}
