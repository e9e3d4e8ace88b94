/*
 * Reads one component of a Rect, taken from a field or a variable, and writes it to the output.
 * The selected RectProperty decides whether a float (X, Y, Width, Height) or a Vector2 (Position,
 * Size, MinPosition, MaxPosition) is written.
 */
using SystemObject = System.Object;
using UnityEngine;


namespace GameFlow
{
	[AddComponentMenu("")]
	[Help("en", "Gets the value of a property of the specified Rect.")]
	[Help("es", "Lee el valor de una propiedad del Rect especificado.")]
	public sealed class GetRectProperty : Function
	{
		[SerializeField] private         Rect _rect;
		[SerializeField] private RectProperty _property;
		[SerializeField] private     Variable _rectVar;
			
		protected override void OnExecute()
		{
			// The value is unboxed into a Rect, so the variable is expected to hold one.
			var value = (Rect) _rectVar.GetValue(_rect);

			switch (_property)
			{
				case RectProperty.X:
					_output.SetValue(value.x);
					break;
				case RectProperty.Y:
					_output.SetValue(value.y);
					break;
				case RectProperty.Width:
					_output.SetValue(value.width);
					break;
				case RectProperty.Height:
					_output.SetValue(value.height);
					break;
				case RectProperty.Position:
					_output.SetValue(value.position);
					break;
				case RectProperty.Size:
					_output.SetValue(value.size);
					break;
				// Min and max are opposite corners. For example, a rect at x 2, y 3 with width 4
				// and height 5 gives min (2,3) and max (6,8); Position equals min here.
				case RectProperty.MinPosition:
					_output.SetValue(value.min);
					break;
				case RectProperty.MaxPosition:
					_output.SetValue(value.max);
					break;
			}
		}
	}
}
