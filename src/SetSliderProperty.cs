/*
 * Sets one chosen property of a UI Slider when the action runs. The slider is resolved through the
 * target property. OnExecute then switches on _property and writes a value obtained by passing
 * _valueVar and the matching inspector field to VariableExt.GetValue; on a given run only that one
 * field is read. Struct-valued groups (colors, navigation, sprite state) go through the
 * class-level scratch fields colors, navigation and spriteState, which are copied from the slider,
 * edited and written back within a single case. OnReset preselects a Slider on the same
 * GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GameFlow
{
	/* Action that sets a peroperty of a Slider.  */
	[AddComponentMenu("")]
	[Help("en","Modifies the value of a property of the specified Slider component.")]
	[Help("es","Modifica el valor de una propiedad del componente Slider especificado.")]
	public sealed class SetSliderProperty : Action
	{
		// Public Enums

		public enum Property
		{
			/// <summary>
			/// Unity serializes the chosen member by its integer value, so inserting or reordering
			/// members changes which property existing assets select.
			/// </summary>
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
			Direction,
			FillRect,
			HandleRect,
			Image,
			Interactable,
			MaxValue,
			MinValue,
			Navigation_Mode,
			Navigation_SelectOnDown,
			Navigation_SelectOnLeft,
			Navigation_SelectOnRight,
			Navigation_SelectOnUp,
			NormalizedValue,
			SpriteState_DisabledSprite,
			SpriteState_HighlightedSprite,
			SpriteState_PressedSprite,
			TargetGraphic,
			Transition,
			Value,
			WholeNumbers,
		}

		// Inspector

	#pragma warning disable 0414 // is assigned but its value is never used

		[SerializeField] private Slider _target = null;
		/// <summary>
		/// Handed to GetComponent together with _target in the target property to pick the slider
		/// at run time.
		/// </summary>
		[SerializeField] private Variable _targetVar;

		/// <summary>
		/// Decides the single case OnExecute runs; every other per-property field is ignored on
		/// that run.
		/// </summary>
		[SerializeField] private Property _property;
#pragma warning disable 0414 // is assigned but its value is never used
		[SerializeField] private string _disabledTriggerValue;
		[SerializeField] private string _highlightedTriggerValue;
		[SerializeField] private string _normalTriggerValue;
		[SerializeField] private string _pressedTriggerValue;
		[SerializeField] private float _colorMultiplierValue = 0;
		[SerializeField] private Color _disabledColorValue;
		[SerializeField] private float _fadeDurationValue = 0;
		[SerializeField] private Color _highlightedColorValue;
		[SerializeField] private Color _normalColorValue;
		[SerializeField] private Color _pressedColorValue;
		[SerializeField] private Slider.Direction _directionValue;
		[SerializeField] private RectTransform _fillRectValue = null;
		[SerializeField] private RectTransform _handleRectValue = null;
		[SerializeField] private Image _imageValue = null;
		[SerializeField] private bool _interactableValue = false;
		/// <summary>
		/// With the default range of 0 to 1, normalizedValue and value coincide.
		/// </summary>
		[SerializeField] private float _maxValueValue = 1f;
		[SerializeField] private float _minValueValue = 0f;
		[SerializeField] private Navigation.Mode _navigationModeValue = Navigation.Mode.None;
		[SerializeField] private Selectable _selectOnDownValue = null;
		[SerializeField] private Selectable _selectOnLeftValue = null;
		[SerializeField] private Selectable _selectOnRightValue = null;
		[SerializeField] private Selectable _selectOnUpValue = null;
		[SerializeField] private float _normalizedValueValue = 0;
		[SerializeField] private Sprite _disabledSpriteValue = null;

		[SerializeField] private Sprite _highlightedSpriteValue = null;
		[SerializeField] private Sprite _pressedSpriteValue = null;
		[SerializeField] private Graphic _targetGraphicValue = null;
		[SerializeField] private Selectable.Transition _transitionValue;
		[SerializeField] private float _valueValue = 1f;
		[SerializeField] private bool _wholeNumbersValue = false;
#pragma warning restore 0414 // is assigned but its value is never used

		/// <summary>
		/// Shared by every case: whatever property is chosen, its new value is read through this
		/// one Variable along with that property's own field.
		/// </summary>
		[SerializeField] private Variable _valueVar;

	#pragma warning restore 0414 // is assigned but its value is never used

		// Public Properties

		public Slider target
		{
			get
			{
				// The serialized _target is passed in alongside _targetVar; the result may be
				// null, which OnExecute checks before use.
				return _targetVar.GetComponent<Slider>(_target);
			}
		}

		// Messages

		protected override void OnReset()
		{
			// GetComponent returns null when the GameObject has no Slider, leaving the target
			// empty until assigned.
			_target = gameObject.GetComponent<Slider>();
		}

		protected override void OnExecute()
		{
			var instance = target;

			// Unity's == null also matches destroyed components, so a missing or destroyed slider
			// turns the action into a no-op.
			if (instance == null) { return; }

			switch (_property)
			{
				case Property.AnimationTriggers_DisabledTrigger:
					// AnimationTriggers is a reference type, so the trigger name is set on the
					// slider's own object and needs no write-back.
					instance.animationTriggers.disabledTrigger = VariableExt.GetValue(_valueVar, _disabledTriggerValue);
					break;

				case Property.AnimationTriggers_HighlightedTrigger:
					instance.animationTriggers.highlightedTrigger = VariableExt.GetValue(_valueVar, _highlightedTriggerValue);
					break;

				case Property.AnimationTriggers_NormalTrigger:
					instance.animationTriggers.normalTrigger = VariableExt.GetValue(_valueVar, _normalTriggerValue);
					break;

				case Property.AnimationTriggers_PressedTrigger:
					instance.animationTriggers.pressedTrigger = VariableExt.GetValue(_valueVar, _pressedTriggerValue);
					break;

				case Property.Colors_ColorMultiplier:
					// ColorBlock is a struct, so instance.colors returns a copy; the copy is
					// edited and assigned back, and dropping that last assignment would discard
					// the change without error.
					colors = instance.colors;
					colors.colorMultiplier = VariableExt.GetValue(_valueVar, _colorMultiplierValue);
					instance.colors = colors;
					break;

				case Property.Colors_DisabledColor:
					colors = instance.colors;
					colors.disabledColor = VariableExt.GetValue(_valueVar, _disabledColorValue);
					instance.colors = colors;
					break;

				case Property.Colors_FadeDuration:
					colors = instance.colors;
					colors.fadeDuration = VariableExt.GetValue(_valueVar, _fadeDurationValue);
					instance.colors = colors;
					break;

				case Property.Colors_HighlightedColor:
					colors = instance.colors;
					colors.highlightedColor = VariableExt.GetValue(_valueVar, _highlightedColorValue);
					instance.colors = colors;
					break;

				case Property.Colors_PressedColor:
					colors = instance.colors;
					colors.pressedColor = VariableExt.GetValue(_valueVar, _pressedColorValue);
					instance.colors = colors;
					break;

				case Property.Colors_NormalColor:
					colors = instance.colors;
					colors.normalColor = VariableExt.GetValue(_valueVar, _normalColorValue);
					instance.colors = colors;
					break;

				case Property.Direction:
					// GetValue's result is cast back to Slider.Direction; Navigation.Mode and
					// Selectable.Transition below follow the same cast pattern.
					instance.direction = (Slider.Direction)VariableExt.GetValue(_valueVar, _directionValue);
					break;

				case Property.FillRect:
					// Component references are resolved through GetComponent on _valueVar with the
					// inspector field passed in, rather than through GetValue.
					instance.fillRect = _valueVar.GetComponent<RectTransform>(_fillRectValue);
					break;

				case Property.HandleRect:
					instance.handleRect = _valueVar.GetComponent<RectTransform>(_handleRectValue);
					break;

				case Property.Image:
					instance.image = _valueVar.GetComponent<Image>(_imageValue);
					break;

				case Property.Interactable:
					instance.interactable = VariableExt.GetValue(_valueVar, _interactableValue);
					break;

				case Property.MaxValue:
					// Slider keeps value within minValue..maxValue, so narrowing the range can
					// move the current value; a value of 8 becomes 5 when maxValue is set to 5.
					instance.maxValue = VariableExt.GetValue(_valueVar, _maxValueValue);
					break;

				case Property.MinValue:
					instance.minValue = VariableExt.GetValue(_valueVar, _minValueValue);
					break;

				case Property.Navigation_Mode:
					// Navigation is also a struct and goes through the same copy, edit and
					// assign-back sequence as colors.
					navigation = instance.navigation;
					navigation.mode = (Navigation.Mode)VariableExt.GetValue(_valueVar, _navigationModeValue);
					instance.navigation = navigation;
					break;

				case Property.Navigation_SelectOnDown:
					navigation = instance.navigation;
					// The as cast yields null when the value is not a Selectable, which clears
					// that navigation link.
					navigation.selectOnDown = VariableExt.GetValue(_valueVar, _selectOnDownValue) as Selectable;
					instance.navigation = navigation;
					break;

				case Property.Navigation_SelectOnLeft:
					navigation = instance.navigation;
					navigation.selectOnLeft = VariableExt.GetValue(_valueVar, _selectOnLeftValue) as Selectable;
					instance.navigation = navigation;
					break;

				case Property.Navigation_SelectOnRight:
					navigation = instance.navigation;
					navigation.selectOnRight = VariableExt.GetValue(_valueVar, _selectOnRightValue) as Selectable;
					instance.navigation = navigation;
					break;

				case Property.Navigation_SelectOnUp:
					navigation = instance.navigation;
					navigation.selectOnUp = VariableExt.GetValue(_valueVar, _selectOnUpValue) as Selectable;
					instance.navigation = navigation;
					break;

				case Property.NormalizedValue:
					// normalizedValue maps 0..1 onto minValue..maxValue; with a range of 0 to 10,
					// setting 0.3 makes value 3.
					instance.normalizedValue = VariableExt.GetValue(_valueVar, _normalizedValueValue);
					break;

				case Property.SpriteState_DisabledSprite:
					// SpriteState is a struct as well, so it is edited on a copy and written back.
					spriteState = instance.spriteState;
					spriteState.disabledSprite = VariableExt.GetValue(_valueVar, _disabledSpriteValue) as Sprite;
					instance.spriteState = spriteState;
					break;

				case Property.SpriteState_HighlightedSprite:
					spriteState = instance.spriteState;
					spriteState.highlightedSprite = VariableExt.GetValue(_valueVar, _highlightedSpriteValue) as Sprite;
					instance.spriteState = spriteState;
					break;

				case Property.SpriteState_PressedSprite:
					spriteState = instance.spriteState;
					spriteState.pressedSprite = VariableExt.GetValue(_valueVar, _pressedSpriteValue) as Sprite;
					instance.spriteState = spriteState;
					break;

				case Property.TargetGraphic:
					instance.targetGraphic = _valueVar.GetComponent<Graphic>(_targetGraphicValue);
					break;

				case Property.Transition:
					instance.transition = (Selectable.Transition)VariableExt.GetValue(_valueVar, _transitionValue);
					break;

				case Property.Value:
					// Slider clamps the new value into the current range and rounds it when
					// wholeNumbers is on.
					instance.value = VariableExt.GetValue(_valueVar, _valueValue);
					break;

				case Property.WholeNumbers:
					instance.wholeNumbers = VariableExt.GetValue(_valueVar, _wholeNumbersValue);
					break;
			}
		}

		/// <summary>
		/// Scratch copies reused across runs; each case refills its copy from the slider before
		/// editing, so nothing carries over from an earlier execution.
		/// </summary>
		private ColorBlock colors;
		private Navigation navigation;
		private SpriteState spriteState;
	}
}
