/*
 * Selects one channel of a Color: red, green, blue or alpha.
 */
namespace GameFlow
{
	public enum ColorComponent
	{
		R,
		G,
		B,
		A
	}
}
