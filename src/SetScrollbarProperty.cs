/*
 * Sets one chosen property of a UI Scrollbar when the action runs. The Property enum selects the
 * property; its value comes from the shared _valueVar, with a per-property serialized field as the
 * fallback. The target Scrollbar is resolved through _targetVar with _target as the fallback, and
 * OnReset seeds _target from the same GameObject. Members held in the Scrollbar's ColorBlock,
 * Navigation and SpriteState structs are changed by copying the struct, editing the copy and
 * assigning it back.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace GameFlow
{
	[AddComponentMenu("")]
	[Help("en", "Modifies the value of a property of the specified Scrollbar component.")]
	[Help("es", "Modifica el valor de una propiedad del componente Scrollbar especificado.")]
	public sealed class SetScrollbarProperty : Action
	{
		/// <summary>
		/// Unity serializes _property as the enum's integer value, so inserting or reordering
		/// members changes which property existing saved actions set. Members with a group prefix
		/// such as Colors_ or Navigation_ address one member inside that Scrollbar sub-object.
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
			Value,
		}

		/// <summary>
		/// Resolves the Scrollbar through _targetVar.GetComponent, passing _target as the fallback,
		/// so it is looked up again on each access.
		/// </summary>
		public UnityEngine.UI.Scrollbar target
		{
			get
			{
				return _targetVar.GetComponent<UnityEngine.UI.Scrollbar>(_target);
			}
		}

		[SerializeField]
		private UnityEngine.UI.Scrollbar _target = null;

		[SerializeField]
		private Variable _targetVar = null;

		/// <summary>
		/// The value 0 selects AnimationTriggers_DisabledTrigger until another property is chosen.
		/// </summary>
		[SerializeField]
		private Property _property = 0;

		[SerializeField]
		private string _disabledTriggerValue = null;

		[SerializeField]
		private string _highlightedTriggerValue = null;

		[SerializeField]
		private string _normalTriggerValue = null;

		[SerializeField]
		private string _pressedTriggerValue = null;

		[SerializeField]
		private float _colorMultiplierValue = 0;

		[SerializeField]
		private Color _disabledColorValue = (Color)default(Color);

		[SerializeField]
		private float _fadeDurationValue = 0;

		[SerializeField]
		private Color _highlightedColorValue = (Color)default(Color);

		[SerializeField]
		private Color _normalColorValue = (Color)default(Color);

		[SerializeField]
		private Color _pressedColorValue = (Color)default(Color);

		/// <summary>
		/// Working copy for the ColorBlock cases; it is not serialized, and each case overwrites it
		/// before use.
		/// </summary>
		private UnityEngine.UI.ColorBlock colors;

		[SerializeField]
		private UnityEngine.UI.Scrollbar.Direction _directionValue = 0;

		[SerializeField]
		private RectTransform _handleRectValue = null;

		[SerializeField]
		private UnityEngine.UI.Image _imageValue = null;

		[SerializeField]
		private bool _interactableValue = false;

		[SerializeField]
		private UnityEngine.UI.Navigation.Mode _navigationModeValue = 0;

		[SerializeField]
		private Selectable _selectOnDownValue = null;

		[SerializeField]
		private Selectable _selectOnLeftValue = null;

		[SerializeField]
		private Selectable _selectOnRightValue = null;

		[SerializeField]
		private Selectable _selectOnUpValue = null;

		/// <summary>
		/// Working copy for the Navigation cases; like colors and spriteState, it only carries a
		/// value within a single OnExecute call.
		/// </summary>
		private UnityEngine.UI.Navigation navigation;

		[SerializeField]
		private int _numberOfStepsValue = 0;

		[SerializeField]
		private float _sizeValue = 0;

		[SerializeField]
		private Sprite _disabledSpriteValue = null;

		[SerializeField]
		private Sprite _highlightedSpriteValue = null;

		[SerializeField]
		private Sprite _pressedSpriteValue = null;

		private UnityEngine.UI.SpriteState spriteState;

		[SerializeField]
		private Graphic _targetGraphicValue = null;

		[SerializeField]
		private UnityEngine.UI.Selectable.Transition _transitionValue = 0;

		[SerializeField]
		private float _valueValue = 0;

		/// <summary>
		/// One Variable serves every property; only the fallback field passed to it changes with
		/// _property, so its value must suit whichever property is selected.
		/// </summary>
		[SerializeField]
		private Variable _valueVar = null;

		/// <summary>
		/// Defaults the target to a Scrollbar on this action's own GameObject, or null if there is
		/// none.
		/// </summary>
		protected override void OnReset()
		{
			_target = base.gameObject.GetComponent<UnityEngine.UI.Scrollbar>();
		}

		protected override void OnExecute()
		{
			UnityEngine.UI.Scrollbar target = this.target;

			// A missing Scrollbar ends the action without setting anything.
			if (target == null)
			{
				return;
			}

			switch (_property)
			{
				case Property.AnimationTriggers_DisabledTrigger:
					
					// AnimationTriggers is a class in Unity UI, so setting its trigger name
					// through the getter changes the Scrollbar's own trigger object without
					// assigning it back.
					target.animationTriggers.disabledTrigger = _valueVar.GetValue(_disabledTriggerValue);
					break;
					
				case Property.AnimationTriggers_HighlightedTrigger:
					
					target.animationTriggers.highlightedTrigger = _valueVar.GetValue(_highlightedTriggerValue);
					break;
					
				case Property.AnimationTriggers_NormalTrigger:
					
					target.animationTriggers.normalTrigger = _valueVar.GetValue(_normalTriggerValue);
					break;
					
				case Property.AnimationTriggers_PressedTrigger:
					
					target.animationTriggers.pressedTrigger = _valueVar.GetValue(_pressedTriggerValue);
					break;		

				case Property.Colors_ColorMultiplier:
					
					// ColorBlock is a struct, so target.colors returns a copy: the copy is edited
					// and then assigned back, otherwise the change would not reach the Scrollbar.
					colors = new UnityEngine.UI.ColorBlock();
					colors = target.colors;
					colors.colorMultiplier = _valueVar.GetValue(_colorMultiplierValue);
					target.colors = colors;
					break;

				case Property.Colors_DisabledColor:
					
					colors = new UnityEngine.UI.ColorBlock();
					colors = target.colors;
					colors.disabledColor = _valueVar.GetValue(_disabledColorValue);
					target.colors = colors;
					break;

				case Property.Colors_FadeDuration:
					
					colors = new UnityEngine.UI.ColorBlock();
					colors = target.colors;
					colors.fadeDuration = _valueVar.GetValue(_fadeDurationValue);
					target.colors = colors;
					break;

				case Property.Colors_HighlightedColor:
					
					colors = new UnityEngine.UI.ColorBlock();
					colors = target.colors;
					colors.highlightedColor = _valueVar.GetValue(_highlightedColorValue);
					target.colors = colors;
					break;

				case Property.Colors_NormalColor:
					
					colors = new UnityEngine.UI.ColorBlock();
					colors = target.colors;
					colors.normalColor = _valueVar.GetValue(_normalColorValue);
					target.colors = colors;
					break;

				case Property.Colors_PressedColor:
					
					colors = new UnityEngine.UI.ColorBlock();
					colors = target.colors;
					colors.pressedColor = _valueVar.GetValue(_pressedColorValue);
					target.colors = colors;
					break;		

				case Property.Direction:
					
					// The value from _valueVar is cast to Scrollbar.Direction; the Transition and
					// Navigation_Mode cases use the same cast to their own enum types.
					target.direction = (UnityEngine.UI.Scrollbar.Direction)_valueVar.GetValue(_directionValue);
					break;
					
				case Property.HandleRect:
					
					// The handle is resolved through _valueVar.GetComponent with the serialized
					// RectTransform as the fallback, in the same way as the target; Image and
					// TargetGraphic work the same way.
					target.handleRect = _valueVar.GetComponent<RectTransform>(_handleRectValue);
					break;
					
				case Property.Image:
					
					target.image = _valueVar.GetComponent<UnityEngine.UI.Image>(_imageValue);
					break;
					
				case Property.Interactable:
					
					target.interactable = _valueVar.GetValue(_interactableValue);
					break;
					
				case Property.Navigation_Mode:
					
					// Navigation is a struct too, so it goes through the same copy, edit and
					// assign-back cycle as colors.
					navigation = new UnityEngine.UI.Navigation();
					navigation = target.navigation;
					navigation.mode = (UnityEngine.UI.Navigation.Mode)_valueVar.GetValue(_navigationModeValue);
					target.navigation = navigation;
					break;

				case Property.Navigation_SelectOnDown:
					
					navigation = new UnityEngine.UI.Navigation();
					navigation = target.navigation;
					// The 'as' cast makes any value that is not a Selectable null, so a mistyped
					// variable clears this link instead of throwing.
					navigation.selectOnDown = _valueVar.GetValue(_selectOnDownValue) as UnityEngine.UI.Selectable;
					target.navigation = navigation;
					break;

				case Property.Navigation_SelectOnLeft:
					
					navigation = new UnityEngine.UI.Navigation();
					navigation = target.navigation;
					navigation.selectOnLeft = _valueVar.GetValue(_selectOnLeftValue) as UnityEngine.UI.Selectable;
					target.navigation = navigation;
					break;

				case Property.Navigation_SelectOnRight:
					
					navigation = new UnityEngine.UI.Navigation();
					navigation = target.navigation;
					navigation.selectOnRight = _valueVar.GetValue(_selectOnRightValue) as UnityEngine.UI.Selectable;
					target.navigation = navigation;
					break;

				case Property.Navigation_SelectOnUp:
					
					navigation = new UnityEngine.UI.Navigation();
					navigation = target.navigation;
					navigation.selectOnUp = _valueVar.GetValue(_selectOnUpValue) as UnityEngine.UI.Selectable;
					target.navigation = navigation;
					break;		

				case Property.NumberOfSteps:
					
					// The step count is passed to the Scrollbar as is, with no range check here.
					target.numberOfSteps = _valueVar.GetValue(_numberOfStepsValue);
					break;
					
				case Property.Size:
					
					target.size = _valueVar.GetValue(_sizeValue);
					break;		

				case Property.SpriteState_DisabledSprite:
					
					// SpriteState is handled with the same copy and reassign cycle; a value that
					// is not a Sprite is stored as null.
					spriteState = new UnityEngine.UI.SpriteState();
					spriteState = target.spriteState;
					spriteState.disabledSprite = _valueVar.GetValue(_disabledSpriteValue) as Sprite;
					target.spriteState = spriteState;
					break;

				case Property.SpriteState_HighlightedSprite:
					
					spriteState = new UnityEngine.UI.SpriteState();
					spriteState = target.spriteState;
					spriteState.highlightedSprite = _valueVar.GetValue(_highlightedSpriteValue) as Sprite;
					target.spriteState = spriteState;
					break;

				case Property.SpriteState_PressedSprite:
					
					spriteState = new UnityEngine.UI.SpriteState();
					spriteState = target.spriteState;
					spriteState.pressedSprite = _valueVar.GetValue(_pressedSpriteValue) as Sprite;
					target.spriteState = spriteState;
					break;		

				case Property.TargetGraphic:
					
					target.targetGraphic = _valueVar.GetComponent<Graphic>(_targetGraphicValue);
					break;
					
				case Property.Transition:
					
					target.transition = (UnityEngine.UI.Selectable.Transition)_valueVar.GetValue(_transitionValue);
					break;
					
				case Property.Value:
					
					// Value is assigned through the Scrollbar's own setter, so any clamping or
					// change notification is the Scrollbar's work, not this action's.
					target.value = _valueVar.GetValue(_valueValue);
					break;					
			}
		}
	}
}
