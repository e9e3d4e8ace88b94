/*
 * Writes one of many Dropdown settings, chosen by _property, using _valueVar with a per-property
 * serialized default. Plain properties are assigned directly. ColorBlock, Navigation and
 * SpriteState are value types, so the code copies one out, changes a single member and assigns the
 * copy back. Without that final assignment the change would be lost. The target comes from
 * _targetVar with _target as the default, and OnReset fills it from this GameObject.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace GameFlow
{
	/// <summary>
	/// Modifies the value of a property of the specified <c>Dropdown</c> component.
	/// </summary>
	[Help("en", "Modifies the value of a property of the specified Dropdown component.")]
	[Help("es", "Modifica el valor de una propiedad del componente Dropdown especificado.")]
	[AddComponentMenu("")]
	public sealed class SetDropdownProperty : Action
	{
		/// <summary>
		/// A name with a prefix before the underscore refers to a member of that Dropdown setting,
		/// such as Colors_NormalColor for colors.normalColor.
		/// </summary>
		public enum Property
		{
			AnimationTriggers_DisabledTrigger,
			AnimationTriggers_HighlightedTrigger,
			AnimationTriggers_NormalTrigger,
			AnimationTriggers_PressedTrigger,
			CaptionImage,
			CaptionText,
			Colors_ColorMultiplier,
			Colors_DisabledColor,
			Colors_FadeDuration,
			Colors_HighlightedColor,
			Colors_NormalColor,
			Colors_PressedColor,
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
			Value,
		}

		#region Fields - Serialized

		[SerializeField]
		private Dropdown _target = null;

		[SerializeField]
		private Variable _targetVar = null;

		[SerializeField]
		private Property _property = default(Property);

		/// <summary>
		/// Trigger names written into animationTriggers for the AnimationTriggers_ cases.
		/// </summary>
		[SerializeField]
		private string _disabledTriggerValue = default(string);

		[SerializeField]
		private string _highlightedTriggerValue = default(string);

		[SerializeField]
		private string _normalTriggerValue = default(string);

		[SerializeField]
		private string _pressedTriggerValue = default(string);

		[SerializeField]
		private Image _captionImageValue = default(Image);

		[SerializeField]
		private Text _captionTextValue = default(Text);

		[SerializeField]
		private float _colorMultiplierValue = default(float);

		[SerializeField]
		private Color _disabledColorValue = default(Color);

		[SerializeField]
		private float _fadeDurationValue = default(float);

		[SerializeField]
		private Color _highlightedColorValue = default(Color);

		[SerializeField]
		private Color _normalColorValue = default(Color);

		[SerializeField]
		private Color _pressedColorValue = default(Color);

		/// <summary>
		/// Scratch copy of target.colors, used by the Colors_ cases; it is not serialized and is
		/// overwritten on each use.
		/// </summary>
		private ColorBlock colors = default(ColorBlock);

		[SerializeField]
		private Image _imageValue = default(Image);

		[SerializeField]
		private bool _interactableValue = default(bool);

		[SerializeField]
		private Image _itemImageValue = default(Image);

		[SerializeField]
		private Text _itemTextValue = default(Text);

		[SerializeField]
		private Navigation.Mode _navigationModeValue = default(Navigation.Mode);

		[SerializeField]
		private Selectable _selectOnDownValue = default(Selectable);

		[SerializeField]
		private Selectable _selectOnLeftValue = default(Selectable);

		[SerializeField]
		private Selectable _selectOnRightValue = default(Selectable);

		[SerializeField]
		private Selectable _selectOnUpValue = default(Selectable);

		/// <summary>
		/// Scratch copy of target.navigation for the Navigation_ cases, refilled from the target
		/// before every change.
		/// </summary>
		private Navigation navigation = default(Navigation);

		[SerializeField]
		private Sprite _disabledSpriteValue = default(Sprite);

		[SerializeField]
		private Sprite _highlightedSpriteValue = default(Sprite);

		[SerializeField]
		private Sprite _pressedSpriteValue = default(Sprite);

		/// <summary>
		/// Scratch copy of target.spriteState for the SpriteState_ cases, refilled from the target
		/// before every change.
		/// </summary>
		private SpriteState spriteState = default(SpriteState);

		[SerializeField]
		private Graphic _targetGraphicValue = default(Graphic);

		[SerializeField]
		private RectTransform _templateValue = default(RectTransform);

		[SerializeField]
		private Selectable.Transition _transitionValue = default(Selectable.Transition);

		[SerializeField]
		private int _valueValue = default(int);

		[SerializeField]
		private Variable _valueVar = null;

		#endregion

		/// <summary>
		/// Resolves the Dropdown through _targetVar.GetComponent, with _target as the default.
		/// </summary>
		public Dropdown target
		{
			get
			{
				return _targetVar.GetComponent<Dropdown>(_target);
			}
		}

		#region Methods

		protected override void OnReset()
		{
			// Takes a Dropdown on this GameObject, or null when there is none.
			_target = gameObject.GetComponent<Dropdown>();
		}

		protected override void OnExecute()
		{
			Dropdown target = this.target;
			// With no Dropdown resolved, the action returns and no setting is changed.
			if (target == null)
			{
				return;
			}

			switch (_property)
			{
				case Property.AnimationTriggers_DisabledTrigger:
					// Assigning a member through target.animationTriggers only compiles because
					// that property returns a reference type, so the change lands on the
					// Dropdown's own object without any copy-back.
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
				case Property.CaptionImage:
					// Component-valued settings resolve through _valueVar.GetComponent, with the
					// serialized component as the default.
					target.captionImage = _valueVar.GetComponent<Image>(_captionImageValue);
					break;
				case Property.CaptionText:
					target.captionText = _valueVar.GetComponent<Text>(_captionTextValue);
					break;
				case Property.Colors_ColorMultiplier:
					// Copy out, change one member, assign back: colors returns a ColorBlock by
					// value, so editing the copy alone would not affect the Dropdown.
					colors = target.colors;
					colors.colorMultiplier = _valueVar.GetValue(_colorMultiplierValue);
					target.colors = colors;
					break;
				case Property.Colors_DisabledColor:
					colors = target.colors;
					colors.disabledColor = _valueVar.GetValue(_disabledColorValue);
					target.colors = colors;
					break;
				case Property.Colors_FadeDuration:
					colors = target.colors;
					colors.fadeDuration = _valueVar.GetValue(_fadeDurationValue);
					target.colors = colors;
					break;
				case Property.Colors_HighlightedColor:
					colors = target.colors;
					colors.highlightedColor = _valueVar.GetValue(_highlightedColorValue);
					target.colors = colors;
					break;
				case Property.Colors_NormalColor:
					colors = target.colors;
					colors.normalColor = _valueVar.GetValue(_normalColorValue);
					target.colors = colors;
					break;
				case Property.Colors_PressedColor:
					colors = target.colors;
					colors.pressedColor = _valueVar.GetValue(_pressedColorValue);
					target.colors = colors;
					break;
				case Property.Image:
					target.image = _valueVar.GetComponent<Image>(_imageValue);
					break;
				case Property.Interactable:
					target.interactable = _valueVar.GetValue(_interactableValue);
					break;
				case Property.ItemImage:
					target.itemImage = _valueVar.GetComponent<Image>(_itemImageValue);
					break;
				case Property.ItemText:
					target.itemText = _valueVar.GetComponent<Text>(_itemTextValue);
					break;
				case Property.Navigation_Mode:
					navigation = target.navigation;
					// The value from _valueVar is cast to Navigation.Mode before being stored in
					// the copied Navigation.
					navigation.mode = (Navigation.Mode)_valueVar.GetValue(_navigationModeValue);
					target.navigation = navigation;
					break;
				case Property.Navigation_SelectOnDown:
					navigation = target.navigation;
					// The as cast leaves selectOnDown null when the value is not a Selectable.
					navigation.selectOnDown = _valueVar.GetValue(_selectOnDownValue) as Selectable;
					target.navigation = navigation;
					break;
				case Property.Navigation_SelectOnLeft:
					navigation = target.navigation;
					navigation.selectOnLeft = _valueVar.GetValue(_selectOnLeftValue) as Selectable;
					target.navigation = navigation;
					break;
				case Property.Navigation_SelectOnRight:
					navigation = target.navigation;
					navigation.selectOnRight = _valueVar.GetValue(_selectOnRightValue) as Selectable;
					target.navigation = navigation;
					break;
				case Property.Navigation_SelectOnUp:
					navigation = target.navigation;
					navigation.selectOnUp = _valueVar.GetValue(_selectOnUpValue) as Selectable;
					target.navigation = navigation;
					break;
				case Property.SpriteState_DisabledSprite:
					spriteState = target.spriteState;
					// Same copy-and-assign pattern as colors; a value that is not a Sprite becomes
					// null through the as cast.
					spriteState.disabledSprite = _valueVar.GetValue(_disabledSpriteValue) as Sprite;
					target.spriteState = spriteState;
					break;
				case Property.SpriteState_HighlightedSprite:
					spriteState = target.spriteState;
					spriteState.highlightedSprite = _valueVar.GetValue(_highlightedSpriteValue) as Sprite;
					target.spriteState = spriteState;
					break;
				case Property.SpriteState_PressedSprite:
					spriteState = target.spriteState;
					spriteState.pressedSprite = _valueVar.GetValue(_pressedSpriteValue) as Sprite;
					target.spriteState = spriteState;
					break;
				case Property.TargetGraphic:
					target.targetGraphic = _valueVar.GetComponent<Graphic>(_targetGraphicValue);
					break;
				case Property.Template:
					target.template = _valueVar.GetComponent<RectTransform>(_templateValue);
					break;
				case Property.Transition:
					// The cast turns the value from _valueVar into Selectable.Transition before it
					// is assigned.
					target.transition = (Selectable.Transition)_valueVar.GetValue(_transitionValue);
					break;
				case Property.Value:
					// Sets the Dropdown's selected index to the integer from _valueVar, or to
					// _valueValue as the default.
					target.value = _valueVar.GetValue(_valueValue);
					break;
			}
		}

		#endregion
	}
}
