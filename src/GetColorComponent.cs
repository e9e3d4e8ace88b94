/*
 * Extracts one channel of a color, either as the raw float or scaled to the byte range as an
 * integer, and writes it to the output; the color and the channel each come from a variable with a
 * serialized fallback.
 */
using UnityEngine;

namespace GameFlow
{
	[AddComponentMenu("")]
	[Help("en", "Gets a specified component of the given color.")]
	[Help("es", "Devuelve la componente especificada del color indicado.")]
	public sealed class GetColorComponent : Function
	{
		public enum OutputType
		{
			Integer,
			Float
		}

		[SerializeField]
		private Color _color;
		[SerializeField]
		private Variable _colorVar;
		[SerializeField]
		private ColorComponent _component;
		[SerializeField]
		private Variable _componentVar;
		[SerializeField]
		private OutputType _outputType;

		public Color color
		{
			get { return _colorVar.GetValue(_color); }
		}

		public ColorComponent component
		{
			get { return (ColorComponent)_componentVar.GetValue(_component); }
		}

		protected override void OnExecute()
		{
			if (_output == null)
				return;

			if (_outputType == OutputType.Integer)
			{
				_output.SetValue(GetInteger(color, component));
			}
			else if (_outputType == OutputType.Float)
			{
				_output.SetValue(GetFloat(color, component));
			}
		}

		/// <summary>
		/// Scales the channel by 255 and rounds: an alpha of 0.5 gives 127.5, which rounds to 128.
		/// There is no clamping, so a channel above 1 yields a result over 255.
		/// </summary>
		public static int GetInteger(Color color, ColorComponent component)
		{
			switch (component)
			{
			case ColorComponent.R:
				return Mathf.RoundToInt(color.r * 255.0f);
			case ColorComponent.G:
				return Mathf.RoundToInt(color.g * 255.0f);
			case ColorComponent.B:
				return Mathf.RoundToInt(color.b * 255.0f);
			case ColorComponent.A:
				return Mathf.RoundToInt(color.a * 255.0f);
			}
			// Reached only for a component value outside R, G, B and A.
			return 0;
		}

		public static float GetFloat(Color color, ColorComponent component)
		{
			switch (component)
			{
			case ColorComponent.R:
				return color.r;
			case ColorComponent.G:
				return color.g;
			case ColorComponent.B:
				return color.b;
			case ColorComponent.A:
				return color.a;
			}
			return 0;
		}
	}
}
