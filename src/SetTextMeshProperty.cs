/*
 * Assigns one property of a TextMesh each time the action runs. The target comes from _targetVar,
 * with _target as the fallback, and the value comes from _valueVar, with that property's own
 * serialized field as the fallback. Each property has a dedicated value field, so changing
 * _property in the inspector does not carry a value from one property to another.
 */
using UnityEngine;

namespace GameFlow
{
	[AddComponentMenu("")]
	[Help("en", "Sets a property of the specified TextMesh.")]
	[Help("es", "Modifica una propiedad del componente TextMesh especificado.")]
	public sealed class SetTextMeshProperty : Action
	{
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
		};

		/// <summary>
		/// New instances start on Text, the property most often set.
		/// </summary>
		[SerializeField] Property _property = Property.Text;
		[SerializeField] TextMesh _target;
		[SerializeField] Variable _targetVar;
		[SerializeField] TextAlignment _alignmentValue;
		[SerializeField] TextAnchor _anchorValue;
		[SerializeField] float _characterSizeValue;
		[SerializeField] Color _colorValue;
		[SerializeField] Font _fontValue;
		[SerializeField] int _fontSizeValue;
		[SerializeField] FontStyle _fontStyleValue;
		[SerializeField] float _lineSpacingValue;
		[SerializeField] float _offsetZValue;
		[SerializeField] bool _richTextValue;
		[SerializeField] float _tabSizeValue;
		[SerializeField] string _textValue;
		[SerializeField] Variable _valueVar;

		/// <summary>
		/// Defaults the target to a TextMesh on this GameObject, or null if there is none.
		/// </summary>
		protected override void OnReset()
		{
			_target = gameObject.GetComponent<TextMesh>();
		}

		protected override void OnExecute()
		{
			// Returns without changing anything when no TextMesh can be resolved.
			TextMesh t = _targetVar.GetComponent<TextMesh>(_target);
			if(t == null) {
				return;
			}

			switch(_property) {
			// Enum results need an explicit cast back to TextAlignment before assignment.
			case Property.Alignment: t.alignment = (TextAlignment)_valueVar.GetValue(_alignmentValue); break;
			case Property.Anchor: t.anchor = (TextAnchor)_valueVar.GetValue(_anchorValue); break;
			case Property.CharacterSize: t.characterSize = _valueVar.GetValue(_characterSizeValue); break;
			case Property.Color: t.color = _valueVar.GetValue(_colorValue); break;
			// The as cast turns a result that is not a Font into null rather than throwing an
			// exception.
			case Property.Font: t.font = _valueVar.GetValue(_fontValue) as Font; break;
			case Property.FontSize: t.fontSize = _valueVar.GetValue(_fontSizeValue); break;
			case Property.FontStyle: t.fontStyle = (FontStyle)_valueVar.GetValue(_fontStyleValue); break;
			case Property.LineSpacing: t.lineSpacing = _valueVar.GetValue(_lineSpacingValue); break;
			case Property.OffsetZ: t.offsetZ = _valueVar.GetValue(_offsetZValue); break;
			case Property.RichText: t.richText = _valueVar.GetValue(_richTextValue); break;
			case Property.TabSize: t.tabSize = _valueVar.GetValue(_tabSizeValue); break;
			// Text is assigned as returned by GetValue, without the expansion step used by the UI
			// Text action.
			case Property.Text: t.text = _valueVar.GetValue(_textValue); break;
			}
		}
	}
}
