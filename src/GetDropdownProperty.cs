/*
 * Reads one property of a UI Dropdown, selected by _property, and writes it to the output
 * variable. The Dropdown is resolved through _sourceVar with the serialized _source passed in, and
 * OnReset fills _source from the same GameObject. Most cases copy a field directly, including
 * fields nested in the animation triggers, color block, navigation and sprite state. The two
 * current-option cases instead look up the selected entry in the options list.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GameFlow
{
	[Help("en","Gets a property of the specified Dropdown component.")]
	[Help("es","Lee una propiedad del componente Dropdown especificado.")] 
	[AddComponentMenu("")]
	public sealed class GetDropdownProperty : Function
	{
		/// <summary>
		/// Each underscored name maps to a member of a nested Dropdown property; for example,
		/// Colors_FadeDuration maps to colors.fadeDuration.
		/// </summary>
		public enum Property
		{
			AnimationTriggers_DisabledTrigger = 0, 
			AnimationTriggers_HighlightedTrigger, 
			AnimationTriggers_NormalTrigger,
			AnimationTriggers_PressedTrigger,
			Animator,
			CaptionImage,
			CaptionText,
			Colors_ColorMultiplier,
			Colors_DisabledColor,
			Colors_FadeDuration,
			Colors_HighlightedColor,
			Colors_NormalColor,
			Colors_PressedColor,
			CurrentOptionImage,
			CurrentOptionText,
			Image,
			Interactable,
			ItemImage,
			ItemText,
			Navigation_Mode,
			Navigation_SelectOnDown,
			Navigation_SelectOnLeft,
			Navigation_SelectOnRight,
			Navigation_SelectOnUp,
			SpriteState_DisabledSprite,
			SpriteState_HighlightedSprite,
			SpriteState_PressedSprite,
			TargetGraphic, 
			Template,
			Transition,
			Value
		}
		
		#pragma warning disable 0649
		[SerializeField]
		private Dropdown _source;
		[SerializeField]
		private Variable _sourceVar;
		/// <summary>
		/// Defaults to the selected option's label text.
		/// </summary>
		[SerializeField]
		private Property _property = Property.CurrentOptionText;
		#pragma warning restore 0649
		
		protected override void OnReset()
		{
			_source = gameObject.GetComponent<Dropdown>();
		}

		protected override void OnExecute()
		{
			// If no Dropdown resolves, the method returns and the output is left unchanged.
			var source = _sourceVar.GetComponent(_source);
			if (source == null) {
				return;
			}
			
			switch (_property)
			{
				// The four trigger cases write the trigger name strings held in animationTriggers.
				case Property.AnimationTriggers_DisabledTrigger:
					_output.SetValue(source.animationTriggers.disabledTrigger);
					break;
					
				case Property.AnimationTriggers_HighlightedTrigger:
					_output.SetValue(source.animationTriggers.highlightedTrigger);
					break;
					
				case Property.AnimationTriggers_NormalTrigger:
					_output.SetValue(source.animationTriggers.normalTrigger);
					break;
					
				case Property.AnimationTriggers_PressedTrigger:
					_output.SetValue(source.animationTriggers.pressedTrigger);
					break;
					
				case Property.Animator:
					_output.SetValue(source.animator);
					break;
					
				case Property.CaptionImage:
					_output.SetValue(source.captionImage);
					break;
					
				case Property.CaptionText:
					_output.SetValue(source.captionText);
					break;
					
				// The color cases copy single fields of the colors block: the multiplier and fade
				// duration as floats, the rest as Colors.
				case Property.Colors_ColorMultiplier:
					_output.SetValue(source.colors.colorMultiplier);
					break;
					
				case Property.Colors_DisabledColor:
					_output.SetValue(source.colors.disabledColor);
					break;
					
				case Property.Colors_FadeDuration:
					_output.SetValue(source.colors.fadeDuration);
					break;
					
				case Property.Colors_HighlightedColor:
					_output.SetValue(source.colors.highlightedColor);
					break;
					
				case Property.Colors_NormalColor:
					_output.SetValue(source.colors.normalColor);
					break;
					
				case Property.Colors_PressedColor:
					_output.SetValue(source.colors.pressedColor);
					break;
					
				// value is the selected index. It is checked against the options count, so an
				// empty list or a stale index writes nothing; with 3 options and value 3, for
				// example, the output stays as it was. A null entry writes a null image.
				case Property.CurrentOptionImage:
					if (source.value >= 0 && source.value < source.options.Count) {
						var dropdownItem = source.options[source.value];
						_output.SetValue(dropdownItem != null ? dropdownItem.image : null);
					}
					break;
					
				// Uses the same bounds check as above. A null entry writes an empty string rather
				// than null, so a valid index always yields a string.
				case Property.CurrentOptionText:
					if (source.value >= 0 && source.value < source.options.Count) {
						var dropdownItem = source.options[source.value];
						_output.SetValue(dropdownItem != null ? dropdownItem.text : "");
					}
					break;

				case Property.Image:
					_output.SetValue(source.image);
					break;
					
				case Property.Interactable:
					_output.SetValue(source.interactable);
					break;
					
				case Property.ItemImage:
					_output.SetValue(source.itemImage);
					break;
					
				case Property.ItemText:
					_output.SetValue(source.itemText);
					break;
					
				// The navigation cases read the navigation struct: its mode and the four neighbour
				// Selectables.
				case Property.Navigation_Mode:
					_output.SetValue(source.navigation.mode);
					break;
					
				case Property.Navigation_SelectOnDown:
					_output.SetValue(source.navigation.selectOnDown);
					break;
					
				case Property.Navigation_SelectOnLeft:
					_output.SetValue(source.navigation.selectOnLeft);
					break;
					
				case Property.Navigation_SelectOnRight:
					_output.SetValue(source.navigation.selectOnRight);
					break;
					
				case Property.Navigation_SelectOnUp:
					_output.SetValue(source.navigation.selectOnUp);
					break;
					
				case Property.SpriteState_DisabledSprite:
					_output.SetValue(source.spriteState.disabledSprite);
					break;
					
				case Property.SpriteState_HighlightedSprite:
					_output.SetValue(source.spriteState.highlightedSprite);
					break;
					
				case Property.SpriteState_PressedSprite:
					_output.SetValue(source.spriteState.pressedSprite);
					break;
					
				case Property.TargetGraphic:
					_output.SetValue(source.targetGraphic);
					break;
					
				case Property.Template:
					_output.SetValue(source.template);
					break;
				
				case Property.Transition:
					_output.SetValue(source.transition);
					break;
					
				// Writes the selected index as an int, not the option's text.
				case Property.Value:
					_output.SetValue(source.value);
					break;
			}
		}
	}
}
