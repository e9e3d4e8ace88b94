/*
 * Sets one property of a UI Text component. The Text property gets extra handling: a numeric value
 * variable is formatted with the format string, and every text result passes through Expanded with
 * this GameObject. OnReset copies the current settings of a sibling Text into the value fields, so
 * the inspector starts from what is already shown. OnLoad clears the format settings when the Text
 * property is fed by a variable that is not numeric.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

namespace GameFlow
{
	[AddComponentMenu("")]
	[Help("en", "Modifies the value of a property of the specified Text component.")]
	[Help("es", "Modifica el valor de una propiedad del componente Text especificado.")]
	public sealed class SetTextProperty : Action
	{
		public enum Property
		{
			Alignment,
			Color,
			Font,
			FontSize,
			FontStyle,
			HorizontalOverflow,
			LineSpacing,
			Maskable,
			Material,
			ResizeTextForBestFit,
			ResizeTextMaxSize,
			ResizeTextMinSize,
			SupportRichText,
			Text,
			VerticalOverflow
		};

		[SerializeField] Text _target;
		[SerializeField] Variable _targetVar;
		[SerializeField] Property _property = Property.Text;
		[SerializeField] TextAnchor _alignmentValue;
		/// <summary>
		/// White matches the usual tint, so a new action does not darken text until it is edited.
		/// </summary>
		[SerializeField] Color _colorValue = Color.white;
		[SerializeField] Font _fontValue;
		[SerializeField] int _fontSizeValue;
		[SerializeField] FontStyle _fontStyleValue;
		[SerializeField] HorizontalWrapMode _horizontalOverflowValue;
		[SerializeField] float _lineSpacingValue;
		[SerializeField] bool _maskableValue;
		[SerializeField] Material _materialValue;
		[SerializeField] bool _resizeTextForBestFitValue;
		[SerializeField] int _resizeTextMaxSizeValue;
		[SerializeField] int _resizeTextMinSizeValue;
		[SerializeField] bool _supportRichTextValue;
		[SerializeField] string _textValue;
		[SerializeField] VerticalWrapMode _verticalOverflowValue;
		[SerializeField] Variable _valueVar;
		/// <summary>
		/// Read only in the numeric branch of the Text case, through the format property, which
		/// prefers _formatVar.
		/// </summary>
		[SerializeField] string _format;
		[SerializeField] Variable _formatVar;

		/// <summary>
		/// Resolves the target on every access from _targetVar, with _target as the fallback.
		/// </summary>
		public Text target {
			get{ return _targetVar.GetComponent<Text>(_target); }
		}

		public string format {
			get{ return _formatVar.GetValue(_format); }
		}

		protected override void OnReset()
		{
			// Leaves every field untouched when this GameObject has no Text component.
			Text t = GetComponent<Text>();
			if(t != null) {
				_target = t;
				_alignmentValue = t.alignment;
				_colorValue = t.color;
				_fontValue = t.font;
				_fontSizeValue = t.fontSize;
				_fontStyleValue = t.fontStyle;
				_horizontalOverflowValue = t.horizontalOverflow;
				_lineSpacingValue = t.lineSpacing;
				_maskableValue = t.maskable;
				// The material is reset to null instead of being copied from t, so the Material
				// case assigns null unless a material is picked.
				_materialValue = null;
				_resizeTextForBestFitValue = t.resizeTextForBestFit;
				_resizeTextMaxSizeValue = t.resizeTextMaxSize;
				_resizeTextMinSizeValue = t.resizeTextMinSize;
				_supportRichTextValue = t.supportRichText;
				_textValue = t.text;
				_verticalOverflowValue = t.verticalOverflow;
			}
		}

		/// <summary>
		/// Discards stale format settings when Text is driven by a variable that is not numeric.
		/// Only the numeric branch of OnExecute reads them, so they would otherwise remain saved
		/// but unused.
		/// </summary>
		protected override void OnLoad()
		{
			if(_property == Property.Text) {
				if(_valueVar != null && !_valueVar.IsNumeric()) {
					_format = "";
					_formatVar = null;
				}
			}
		}

		protected override void OnExecute()
		{
			Text t = target;
			if(t == null) {
				return;
			}

			switch(_property) {
			case Property.Alignment: t.alignment = (TextAnchor)_valueVar.GetValue(_alignmentValue); break;
			case Property.Color: t.color = _valueVar.GetValue(_colorValue); break;
			case Property.Font: t.font = _valueVar.GetValue(_fontValue) as Font; break;
			case Property.FontSize: t.fontSize = _valueVar.GetValue(_fontSizeValue); break;
			case Property.FontStyle: t.fontStyle = (FontStyle)_valueVar.GetValue(_fontStyleValue); break;
			case Property.HorizontalOverflow: t.horizontalOverflow = (HorizontalWrapMode)_valueVar.GetValue(_horizontalOverflowValue); break;
			case Property.LineSpacing: t.lineSpacing = _valueVar.GetValue(_lineSpacingValue); break;
			case Property.Maskable: t.maskable = _valueVar.GetValue(_maskableValue); break;
			case Property.Material: t.material = _valueVar.GetValue(_materialValue) as Material; break;
			case Property.ResizeTextForBestFit: t.resizeTextForBestFit = _valueVar.GetValue(_resizeTextForBestFitValue); break;
			case Property.ResizeTextMaxSize: t.resizeTextMaxSize = _valueVar.GetValue(_resizeTextMaxSizeValue); break;
			case Property.ResizeTextMinSize: t.resizeTextMinSize = _valueVar.GetValue(_resizeTextMinSizeValue); break;
			case Property.SupportRichText: t.supportRichText = _valueVar.GetValue(_supportRichTextValue); break;
			case Property.Text:
				// A numeric variable, such as a score, goes through the overload that takes format
				// and gameObject. A null or non-numeric variable takes the plain overload in the
				// else branch.
				if(_valueVar != null && _valueVar.IsNumeric()) {
					t.text = _valueVar.GetValue(_textValue, format, gameObject).Expanded(gameObject);
				}
				else t.text = _valueVar.GetValue(_textValue).Expanded(gameObject);
				break;
			// Enum result cast back to VerticalWrapMode, mirroring HorizontalOverflow.
			case Property.VerticalOverflow: t.verticalOverflow = (VerticalWrapMode)_valueVar.GetValue(_verticalOverflowValue); break;
			}
		}
	}
}
