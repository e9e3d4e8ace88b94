/*
 * Writes one chosen property of a UI Toggle, resolved through _targetVar or the serialized
 * _target, when the action executes. _property selects a single switch case, and each case reads
 * its own serialized field through _valueVar. The struct-valued groups (ColorBlock, Navigation,
 * SpriteState) are copied into a scratch field, edited and assigned back, while trigger names are
 * written into the object returned by animationTriggers. OnReset points _target at a Toggle on the
 * same GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GameFlow
{
	[Help("en", "Modifies the value of a property of the specified Toggle component.")]
	[Help("es", "Modifica el valor de una propiedad del componente Toggle especificado.")]
	[AddComponentMenu("")]
	public sealed class SetToggleProperty : Action
	{
		/// <summary>
		/// Members have no explicit numbers and Unity saves the chosen one as an integer, so
		/// inserting or reordering members shifts which property saved actions select.
		/// </summary>
		public enum Property
		{
			AnimationTriggers_DisabledTrigger,
			AnimationTriggers_HighlightedTrigger,
			AnimationTriggers_NormalTrigger,
			AnimationTriggers_PressedTrigger,
			Colors_ColorMultiplier,
			Colors_DisabledColor,
			Colors_FadeDuration,
			Colors_HighlightedColor,
			Colors_NormalColor,
			Colors_PressedColor,
			Group,
			Image,
			Interactable,
			IsOn,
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

		/// <summary>
		/// Resolves the Toggle on each read; OnExecute reads it once into a local so a single
		/// lookup serves the whole switch.
		/// </summary>
		public Toggle target { get { return _targetVar.GetComponent(_target); } }

		protected override void OnReset()
		{
			// GetComponent returns null when this GameObject has no Toggle, which leaves _target
			// empty.
			_target = gameObject.GetComponent<Toggle>();
		}

		protected override void OnExecute()
		{
			var t = target;
			if (t == null) return;

			switch (_property)
			{
				case Property.AnimationTriggers_DisabledTrigger: t.animationTriggers.disabledTrigger = _valueVar.GetValue(_disabledTriggerValue); break;
				case Property.AnimationTriggers_HighlightedTrigger: t.animationTriggers.highlightedTrigger = _valueVar.GetValue(_highlightedTriggerValue); break;
				case Property.AnimationTriggers_NormalTrigger: t.animationTriggers.normalTrigger = _valueVar.GetValue(_normalTriggerValue); break;
				case Property.AnimationTriggers_PressedTrigger: t.animationTriggers.pressedTrigger = _valueVar.GetValue(_pressedTriggerValue); break;

				case Property.Colors_ColorMultiplier:
					// ColorBlock is a struct, so t.colors hands back a copy; the field is changed
					// on that copy and takes effect only once it is assigned back to t.colors.
					colors = t.colors;
					colors.colorMultiplier = _valueVar.GetValue(_colorMultiplierValue);
					t.colors = colors;
					break;

				case Property.Colors_DisabledColor:
					colors = t.colors;
					colors.disabledColor = _valueVar.GetValue(_disabledColorValue);
					t.colors = colors;
					break;

				case Property.Colors_FadeDuration:
					colors = t.colors;
					colors.fadeDuration = _valueVar.GetValue(_fadeDurationValue);
					t.colors = colors;
					break;

				case Property.Colors_HighlightedColor:
					colors = t.colors;
					colors.highlightedColor = _valueVar.GetValue(_highlightedColorValue);
					t.colors = colors;
					break;

				case Property.Colors_NormalColor:
					colors = t.colors;
					colors.normalColor = _valueVar.GetValue(_normalColorValue);
					t.colors = colors;
					break;

				case Property.Colors_PressedColor:
					colors = t.colors;
					colors.pressedColor = _valueVar.GetValue(_pressedColorValue);
					t.colors = colors;
					break;

				// Group, Image and TargetGraphic take component references through GetComponent on
				// _valueVar instead of GetValue.
				case Property.Group: t.group = _valueVar.GetComponent(_groupValue); break;
				case Property.Image: t.image = _valueVar.GetComponent(_imageValue); break;
				case Property.Interactable: t.interactable = _valueVar.GetValue(_interactableValue); break;
				// The isOn setter is the Toggle's own, which also updates its group and raises
				// onValueChanged.
				case Property.IsOn: t.isOn = _valueVar.GetValue(_isOnValue); break;

				case Property.Navigation_Mode:
					navigation = t.navigation;
					// The cast turns the value from GetValue into Navigation.Mode; Navigation is a
					// struct, so the same copy, edit and assign-back pattern applies.
					navigation.mode = (Navigation.Mode)_valueVar.GetValue(_navigationModeValue);
					t.navigation = navigation;
					break;

				case Property.Navigation_SelectOnDown:
					navigation = t.navigation;
					// `as Selectable` yields null when the value is not a Selectable, so that
					// navigation link is cleared instead of keeping its old target.
					navigation.selectOnDown = _valueVar.GetValue(_selectOnDownValue) as Selectable;
					t.navigation = navigation;
					break;

				case Property.Navigation_SelectOnLeft:
					navigation = t.navigation;
					navigation.selectOnLeft = _valueVar.GetValue(_selectOnLeftValue) as Selectable;
					t.navigation = navigation;
					break;

				case Property.Navigation_SelectOnRight:
					navigation = t.navigation;
					navigation.selectOnRight = _valueVar.GetValue(_selectOnRightValue) as Selectable;
					t.navigation = navigation;
					break;

				case Property.Navigation_SelectOnUp:
					navigation = t.navigation;
					navigation.selectOnUp = _valueVar.GetValue(_selectOnUpValue) as Selectable;
					t.navigation = navigation;
					break;

				case Property.SpriteState_DisabledSprite:
					spriteState = t.spriteState;
					// As with navigation links, a value that is not a Sprite becomes null through
					// `as`, which removes that sprite from the state.
					spriteState.disabledSprite = _valueVar.GetValue(_disabledSpriteValue) as Sprite;
					t.spriteState = spriteState;
					break;

				case Property.SpriteState_HighlightedSprite:
					spriteState = t.spriteState;
					spriteState.highlightedSprite = _valueVar.GetValue(_highlightedSpriteValue) as Sprite;
					t.spriteState = spriteState;
					break;

				case Property.SpriteState_PressedSprite:
					spriteState = t.spriteState;
					spriteState.pressedSprite = _valueVar.GetValue(_pressedSpriteValue) as Sprite;
					t.spriteState = spriteState;
					break;

				case Property.TargetGraphic: t.targetGraphic = _valueVar.GetComponent(_targetGraphicValue); break;
				// Transition picks how the Toggle shows its states (none, color tint, sprite swap
				// or animation), and so decides which of the groups above has a visible effect.
				case Property.Transition: t.transition = (Selectable.Transition)_valueVar.GetValue(_transitionValue); break;
			}
		}

		[SerializeField] private Toggle _target;
		[SerializeField] private Variable _targetVar;
		[SerializeField] private Property _property;

		[SerializeField] private string _disabledTriggerValue;
		[SerializeField] private string _highlightedTriggerValue;
		[SerializeField] private string _normalTriggerValue;
		[SerializeField] private string _pressedTriggerValue;

		[SerializeField] private float _colorMultiplierValue;
		[SerializeField] private Color _disabledColorValue;
		[SerializeField] private float _fadeDurationValue;
		[SerializeField] private Color _highlightedColorValue;
		[SerializeField] private Color _normalColorValue;
		[SerializeField] private Color _pressedColorValue;
		/// <summary>
		/// Scratch copy for the Colors cases; it is not serialized and its contents matter only
		/// within a single execution.
		/// </summary>
		private ColorBlock colors;

		[SerializeField] private ToggleGroup _groupValue;
		[SerializeField] private Image _imageValue;
		[SerializeField] private bool _interactableValue;
		[SerializeField] private bool _isOnValue;

		[SerializeField] private Navigation.Mode _navigationModeValue;
		[SerializeField] private Selectable _selectOnDownValue;
		[SerializeField] private Selectable _selectOnLeftValue;
		[SerializeField] private Selectable _selectOnRightValue;
		[SerializeField] private Selectable _selectOnUpValue;
		/// <summary>
		/// Scratch copy for the Navigation cases, used the same way as colors.
		/// </summary>
		private Navigation navigation;

		[SerializeField] private Sprite _disabledSpriteValue;
		[SerializeField] private Sprite _highlightedSpriteValue;
		[SerializeField] private Sprite _pressedSpriteValue;
		/// <summary>
		/// Scratch copy for the SpriteState cases, used the same way as colors.
		/// </summary>
		private SpriteState spriteState;
		[SerializeField] private Graphic _targetGraphicValue;
		[SerializeField] private Selectable.Transition _transitionValue;
		[SerializeField] private Variable _valueVar;
	}
}
