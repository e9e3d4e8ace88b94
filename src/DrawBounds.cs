/*
 * Supplies the drawing step for BaseDrawBounds, drawing the given bounds as a box in the given
 * color through GizmosUtils.DrawBounds.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Draws the bounding box of the specified Transform.")]
	[Help("es", "Dibuja la caja que delimita al Transform especificado.")]
	[AddComponentMenu("")]
	public sealed class DrawBounds : BaseDrawBounds
	{
		protected override void Draw(Bounds bounds, Color color)
		{
			GizmosUtils.DrawBounds(bounds, color);
		}
	}
}
