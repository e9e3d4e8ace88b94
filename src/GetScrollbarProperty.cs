/*
 * Copies one chosen property of a UI Scrollbar into the output variable. The Scrollbar comes from
 * _sourceVar.GetComponent with _source passed in, and _source is prefilled on reset from the same
 * GameObject. Nested values such as colors, navigation, sprite state and animation triggers are
 * read one member deep.
 */
using UnityEngine;

namespace GameFlow {
	[AddComponentMenu("")]
	[Help("en", "Get a property of the specified Scrollbar component.")]
	[Help("es", "Lee una propiedad del componente Scrollbar especificado.")]
	public sealed class GetScrollbarProperty : Function {
		/// <summary>
		/// Each underscored name reads one member of a nested struct, for example
		/// Colors_FadeDuration reads colors.fadeDuration. Unity stores enum fields as integers, so
		/// inserting or reordering members changes which property saved components select.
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
			Direction,
			HandleRect,
			Image,
			Interactable,
			Navigation_Mode,
			Navigation_SelectOnDown,
			Navigation_SelectOnLeft,
			Navigation_SelectOnRight,
			Navigation_SelectOnUp,
			NumberOfSteps,
			Size,
			SpriteState_DisabledSprite,
			SpriteState_HighlightedSprite,
			SpriteState_PressedSprite,
			TargetGraphic,
			Transition,
			Value
		}

		[SerializeField]
		private UnityEngine.UI.Scrollbar _source;
		[SerializeField]
		private Variable _sourceVar;
		[SerializeField]
		private Property _property;

		protected override void OnReset() {
			// Leaves _source null when the GameObject has no Scrollbar.
			_source = gameObject.GetComponent<UnityEngine.UI.Scrollbar>();
		}

		protected override void OnExecute() {
			var c = _sourceVar.GetComponent<UnityEngine.UI.Scrollbar>(_source);
			// With no Scrollbar found, nothing is written.
			if (c == null) {
				return;
			}

			switch (_property) {
				case Property.AnimationTriggers_DisabledTrigger:
					// Animation trigger values are strings naming Animator triggers.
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
					// Object-valued properties such as the Animator, images and sprites may be
					// null when unassigned, and null is written as it is.
					_output.SetValue(c.animator);
					break;
				case Property.Colors_ColorMultiplier:
					_output.SetValue(c.colors.colorMultiplier);
					break;
				case Property.Colors_DisabledColor:
					_output.SetValue(c.colors.disabledColor);
					break;
				case Property.Colors_FadeDuration:
					// fadeDuration is a float in seconds, while the colour entries are Color
					// values.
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
				case Property.Direction:
					// Direction, navigation mode and transition are written as their UI enum
					// values.
					_output.SetValue(c.direction);
					break;
				case Property.HandleRect:
					// handleRect is the RectTransform that the Scrollbar moves as its handle.
					_output.SetValue(c.handleRect);
					break;
				case Property.Image:
					_output.SetValue(c.image);
					break;
				case Property.Interactable:
					_output.SetValue(c.interactable);
					break;
				case Property.Navigation_Mode:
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
				case Property.NumberOfSteps:
					// numberOfSteps is an int where 0 means the value moves continuously rather
					// than in steps.
					_output.SetValue(c.numberOfSteps);
					break;
				case Property.Size:
					// size is the handle's length as a fraction of the bar, from 0 to 1.
					_output.SetValue(c.size);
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
					_output.SetValue(c.transition);
					break;
				case Property.Value:
					// value is the scroll position from 0 to 1.
					_output.SetValue(c.value);
					break;
			}
		}
	}
}
