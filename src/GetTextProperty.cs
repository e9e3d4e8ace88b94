/*
 * Reads one property of a UI Text component, selected by _property, and writes it to the inherited
 * _output. The component comes from _sourceVar with _source as fallback, and OnReset seeds _source
 * from the same GameObject. When nothing resolves, OnExecute returns before the switch, leaving
 * _output as it was. Besides text settings, the enum also exposes members the component inherits,
 * such as its Canvas, RectTransform, materials and layout sizes.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GameFlow
{
	[AddComponentMenu("")]
	[Help("en", "Gets a property of the specified Text component.")]
	[Help("es", "Lee una propiedad del componente Text especificado.")]
	public sealed class GetTextProperty : Function
	{
		/// <summary>
		/// Stored by integer value when serialized, so members must be appended at the end rather
		/// than inserted, which keeps saved components reading the same property.
		/// </summary>
		public enum Property
		{
			Alignment,
			Canvas,
			CanvasRenderer,
			Color,
			DefaultMaterial,
			Depth,
			FlexibleHeight,
			FlexibleWidth,
			Font,
			FontSize,
			FontStyle,
			HorizontalOverflow,
			LayoutPriority,
			LineSpacing,
			MainTexture,
			Maskable,
			Material,
			MaterialForRendering,
			MinHeight,
			MinWidth,
			PixelsPerUnit,
			PreferredHeight,
			PreferredWidth,
			RectTransform,
			ResizeTextForBestFit,
			ResizeTextMaxSize,
			ResizeTextMinSize,
			SupportRichText,
			Text,
			VerticalOverflow,
		}
		[SerializeField]
		private Text _source;
		[SerializeField]
		private Variable _sourceVar;
		/// <summary>
		/// Defaults to Text, the displayed string.
		/// </summary>
		[SerializeField]
		private Property _property	= Property.Text;
		protected override void OnReset()
		{
			_source = gameObject.GetComponent<Text>();
		}
		protected override void OnExecute()
		{
			Text source = _sourceVar.GetComponent<Text>(_source);
			if (source == null)
			{
				return;
			}
			switch (_property)
			{
				case Property.Alignment					:
				{
					_output.SetValue(source.alignment);
					break;
				}
				// Canvas outputs the Canvas this graphic renders under, which is null when it has
				// no Canvas parent.
				case Property.Canvas					:
				{
					_output.SetValue(source.canvas);
					break;
				}
				case Property.CanvasRenderer			:
				{
					_output.SetValue(source.canvasRenderer);
					break;
				}
				case Property.Color						:
				{
					_output.SetValue(source.color);
					break;
				}
				case Property.DefaultMaterial			:
				{
					_output.SetValue(source.defaultMaterial);
					break;
				}
				case Property.Depth						:
				{
					_output.SetValue(source.depth);
					break;
				}
				case Property.FlexibleHeight			:
				{
					_output.SetValue(source.flexibleHeight);
					break;
				}
				case Property.FlexibleWidth				:
				{
					_output.SetValue(source.flexibleWidth);
					break;
				}
				case Property.Font						:
				{
					_output.SetValue(source.font);
					break;
				}
				case Property.FontSize					:
				{
					_output.SetValue(source.fontSize);
					break;
				}
				case Property.FontStyle					:
				{
					_output.SetValue(source.fontStyle);
					break;
				}
				case Property.HorizontalOverflow		:
				{
					_output.SetValue(source.horizontalOverflow);
					break;
				}
				case Property.LayoutPriority			:
				{
					_output.SetValue(source.layoutPriority);
					break;
				}
				case Property.LineSpacing				:
				{
					_output.SetValue(source.lineSpacing);
					break;
				}
				case Property.MainTexture				:
				{
					_output.SetValue(source.mainTexture);
					break;
				}
				case Property.Maskable					:
				{
					_output.SetValue(source.maskable);
					break;
				}
				// Material returns the assigned material or else the default one, while
				// MaterialForRendering reads the material after any material modifiers on the
				// object are applied.
				case Property.Material					:
				{
					_output.SetValue(source.material);
					break;
				}
				case Property.MaterialForRendering		:
				{
					_output.SetValue(source.materialForRendering);
					break;
				}
				// The Min, Preferred and Flexible cases read the sizes the component reports to
				// the UI layout system. The preferred sizes are measured from the current text and
				// font settings.
				case Property.MinHeight					:
				{
					_output.SetValue(source.minHeight);
					break;
				}
				case Property.MinWidth					:
				{
					_output.SetValue(source.minWidth);
					break;
				}
				case Property.PixelsPerUnit				:
				{
					_output.SetValue(source.pixelsPerUnit);
					break;
				}
				case Property.PreferredHeight			:
				{
					_output.SetValue(source.preferredHeight);
					break;
				}
				case Property.PreferredWidth			:
				{
					_output.SetValue(source.preferredWidth);
					break;
				}
				case Property.RectTransform				:
				{
					_output.SetValue(source.rectTransform);
					break;
				}
				case Property.ResizeTextForBestFit		:
				{
					_output.SetValue(source.resizeTextForBestFit);
					break;
				}
				// The resize size limits only take effect while ResizeTextForBestFit is enabled,
				// but they are read regardless.
				case Property.ResizeTextMaxSize			:
				{
					_output.SetValue(source.resizeTextMaxSize);
					break;
				}
				case Property.ResizeTextMinSize			:
				{
					_output.SetValue(source.resizeTextMinSize);
					break;
				}
				case Property.SupportRichText			:
				{
					_output.SetValue(source.supportRichText);
					break;
				}
				case Property.Text						:
				{
					_output.SetValue(source.text);
					break;
				}
				case Property.VerticalOverflow			:
				{
					_output.SetValue(source.verticalOverflow);
					break;
				}
			}
		}
	}
}
