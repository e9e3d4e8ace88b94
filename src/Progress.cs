namespace GameFlow
{
	/// <summary>
	/// Progress indicator shared by every program: the current value out of maxValue, and a text.
	/// </summary>
	public static class Progress
	{
		public static int currentValue { get; set; }
		public static int maxValue { get; set; }
		public static string info { get; set; }
	}
}
