/*
 * Supplies the drawing step for BaseDrawBounds, passing the bounds and color to
 * GizmosUtils.DrawBoundsFrame to draw their 2D frame.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Draws the 2D frame of the bounding cube of the specified Object.")]
	[Help("es", "Dibuja el marco 2D del cubo que delimita al objeto especificado.")]
	[AddComponentMenu("")]
	public sealed class DrawBoundsFrame : BaseDrawBounds
	{
		protected override void Draw(Bounds bounds, Color color)
		{
			GizmosUtils.DrawBoundsFrame(bounds, color);
		}
	}
}
