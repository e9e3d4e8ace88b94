/*
 * Copies one chosen property of a UI Selectable into the output variable. Because Selectable is
 * the base class of Button, Toggle, Slider, Scrollbar and the other UI controls, any of them can
 * be the source. The component comes from _sourceVar.GetComponent with _source passed in, and
 * reset prefills _source from the same GameObject.
 */
using UnityEngine;

namespace GameFlow {
	[AddComponentMenu("")]
	[Help("en", "Gets a property of the specified Selectable component.")]
	[Help("es", "Lee una propiedad del componente Selectable especificado.")]
	public sealed class GetSelectableProperty : Function {
		/// <summary>
		/// The list holds only members common to every Selectable; its integer values differ from
		/// the Scrollbar list, where Image is 13 rather than 11, so the two enums are not
		/// interchangeable.
		/// </summary>
		public enum Property {
			AnimationTriggers_DisabledTrigger,
			AnimationTriggers_HighlightedTrigger,
			AnimationTriggers_NormalTrigger,
			AnimationTriggers_PressedTrigger,
			Animator,
			Colors_ColorMultiplier,
			Colors_DisabledColor,
			Colors_FadeDuration,
			Colors_HighlightedColor,
			Colors_NormalColor,
			Colors_PressedColor,
			Image,
			Interactable,
			Navigation_Mode,
			Navigation_SelectOnDown,
			Navigation_SelectOnLeft,
			Navigation_SelectOnRight,
			Navigation_SelectOnUp,
			SpriteState_DisabledSprite,
			SpriteState_HighlightedSprite,
			SpriteState_PressedSprite,
			TargetGraphic,
			Transition
		}

		[SerializeField]
		private UnityEngine.UI.Selectable _source;
		[SerializeField]
		private Variable _sourceVar;
		[SerializeField]
		private Property _property;

		protected override void OnReset() {
			// GetComponent returns the first component deriving from Selectable, which may be a
			// Button, Slider or any other control on the object.
			_source = gameObject.GetComponent<UnityEngine.UI.Selectable>();
		}

		protected override void OnExecute() {
			var c = _sourceVar.GetComponent<UnityEngine.UI.Selectable>(_source);
			// A missing Selectable ends the call without writing anything.
			if (c == null) {
				return;
			}

			switch (_property) {
				case Property.AnimationTriggers_DisabledTrigger:
					// The four trigger entries are strings used only when the transition is
					// animation-based.
					_output.SetValue(c.animationTriggers.disabledTrigger);
					break;
				case Property.AnimationTriggers_HighlightedTrigger:
					_output.SetValue(c.animationTriggers.highlightedTrigger);
					break;
				case Property.AnimationTriggers_NormalTrigger:
					_output.SetValue(c.animationTriggers.normalTrigger);
					break;
				case Property.AnimationTriggers_PressedTrigger:
					_output.SetValue(c.animationTriggers.pressedTrigger);
					break;
				case Property.Animator:
					_output.SetValue(c.animator);
					break;
				case Property.Colors_ColorMultiplier:
					// colorMultiplier is a float scaling the tint colours, and fadeDuration is in
					// seconds.
					_output.SetValue(c.colors.colorMultiplier);
					break;
				case Property.Colors_DisabledColor:
					_output.SetValue(c.colors.disabledColor);
					break;
				case Property.Colors_FadeDuration:
					_output.SetValue(c.colors.fadeDuration);
					break;
				case Property.Colors_HighlightedColor:
					_output.SetValue(c.colors.highlightedColor);
					break;
				case Property.Colors_NormalColor:
					_output.SetValue(c.colors.normalColor);
					break;
				case Property.Colors_PressedColor:
					_output.SetValue(c.colors.pressedColor);
					break;
				case Property.Image:
					// image reads the Selectable's Image, which may be null, and null is stored
					// unchanged.
					_output.SetValue(c.image);
					break;
				case Property.Interactable:
					_output.SetValue(c.interactable);
					break;
				case Property.Navigation_Mode:
					// Mode is a Navigation.Mode value; the SelectOn entries are other Selectables
					// and may be null.
					_output.SetValue(c.navigation.mode);
					break;
				case Property.Navigation_SelectOnDown:
					_output.SetValue(c.navigation.selectOnDown);
					break;
				case Property.Navigation_SelectOnLeft:
					_output.SetValue(c.navigation.selectOnLeft);
					break;
				case Property.Navigation_SelectOnRight:
					_output.SetValue(c.navigation.selectOnRight);
					break;
				case Property.Navigation_SelectOnUp:
					_output.SetValue(c.navigation.selectOnUp);
					break;
				case Property.SpriteState_DisabledSprite:
					_output.SetValue(c.spriteState.disabledSprite);
					break;
				case Property.SpriteState_HighlightedSprite:
					_output.SetValue(c.spriteState.highlightedSprite);
					break;
				case Property.SpriteState_PressedSprite:
					_output.SetValue(c.spriteState.pressedSprite);
					break;
				case Property.TargetGraphic:
					_output.SetValue(c.targetGraphic);
					break;
				case Property.Transition:
					// Transition is the Selectable.Transition enum deciding which of the colour,
					// sprite or trigger groups applies.
					_output.SetValue(c.transition);
					break;
			}
		}
	}
}
