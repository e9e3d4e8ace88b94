namespace GameFlow
{
	/// <summary>How a condition joins the result of the conditions before it.</summary>
	public enum Connective
	{
		And,
		Or
	}
}
