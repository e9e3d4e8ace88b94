namespace GameFlow
{
	/// <summary>
	/// Kind of value that a Variable (or each item of a List) holds. Tag, Layer and Toggle are a
	/// string, an int and a bool shown in their own way.
	/// </summary>
	public enum DataType
	{
		String,
		Tag,
		Integer,
		Layer,
		Float,
		Boolean,
		Toggle,
		Vector2,
		Vector3,
		Vector4,
		Rect,
		Color,
		Object,
		Enum,
		Quaternion,
		Bounds,
		AnimationCurve
	}
}
