/*
 * Reads one property of a TextMesh, selected by _property, and writes it to the inherited _output.
 * The TextMesh comes from _sourceVar with _source as fallback, and if none resolves, execution
 * ends with no output written.
 */
using UnityEngine;

namespace GameFlow
{
	[AddComponentMenu("")]
	[Help("en", "Gets a property of the specified TextMesh component.")]
	[Help("es", "Lee una propiedad del componente TextMesh especificado.")]
	public sealed class GetTextMeshProperty : Function
	{
		/// <summary>
		/// Serialized by integer value, so new members go at the end to keep saved selections
		/// valid.
		/// </summary>
		public enum Property
		{
			Alignment,
			Anchor,
			CharacterSize,
			Color,
			Font,
			FontSize,
			FontStyle,
			LineSpacing,
			OffsetZ,
			RichText,
			TabSize,
			Text
		}
		[SerializeField]
		private TextMesh _source;
		[SerializeField]
		private Variable _sourceVar;
		/// <summary>
		/// Starts at Text, so a new function reads the displayed string until another property is
		/// chosen.
		/// </summary>
		[SerializeField]
		private Property _property	= Property.Text;
		protected override void OnReset()
		{
			// Seeds _source from this GameObject, or null when it has no TextMesh.
			_source	= gameObject.GetComponent<TextMesh>();
		}
		protected override void OnExecute()
		{
			TextMesh	source	= _sourceVar.GetComponent<TextMesh>(_source);
			if (source == null)
			{
				return;
			}
			switch (_property)
			{
				case Property.Alignment		:
				{
					_output.SetValue(source.alignment);
					break;
				}
				case Property.Anchor		:
				{
					_output.SetValue(source.anchor);
					break;
				}
				case Property.CharacterSize	:
				{
					_output.SetValue(source.characterSize);
					break;
				}
				case Property.Color			:
				{
					_output.SetValue(source.color);
					break;
				}
				case Property.Font			:
				{
					_output.SetValue(source.font);
					break;
				}
				case Property.FontSize		:
				{
					_output.SetValue(source.fontSize);
					break;
				}
				case Property.FontStyle		:
				{
					_output.SetValue(source.fontStyle);
					break;
				}
				case Property.LineSpacing	:
				{
					_output.SetValue(source.lineSpacing);
					break;
				}
				case Property.OffsetZ	:
				{
					_output.SetValue(source.offsetZ);
					break;
				}
				case Property.RichText	:
				{
					_output.SetValue(source.richText);
					break;
				}
				case Property.TabSize	:
				{
					_output.SetValue(source.tabSize);
					break;
				}
				case Property.Text		:
				{
					_output.SetValue(source.text);
					break;
				}
			}
		}
	}
}
