namespace GameFlow
{
	/// <summary>Broad kind of platform the application runs on.</summary>
	public enum PlatformType
	{
		Desktop,
		Mobile,
		Console,
		Web
	}
}
