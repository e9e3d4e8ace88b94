namespace GameFlow
{
	/// <summary>
	/// Easing curve of an interpolation. Custom uses the AnimationCurve given with it.
	/// </summary>
	public enum EasingType
	{
		Linear,
		QuadIn,
		QuadOut,
		QuadInOut,
		CubicIn,
		CubicOut,
		CubicInOut,
		SineIn,
		SineOut,
		SineInOut,
		ExpoIn,
		ExpoOut,
		ExpoInOut,
		ElasticIn,
		ElasticOut,
		ElasticInOut,
		BounceIn,
		BounceOut,
		BounceInOut,
		Custom
	}
}
