/*
 * Writes one chosen property of a UI Selectable when the action executes. The serialized _property
 * enum picks the case. The target comes from _targetVar with _target passed in, and the new value
 * comes from _valueVar with the matching per-property field passed in, so only the field paired
 * with the chosen property matters. Settings that live inside struct groups (colors, navigation,
 * sprite state) are read, changed and assigned back as a whole. The rest are set directly on the
 * component, and a null target makes the call do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GameFlow {
    [AddComponentMenu("")]
    [Help("en", "Sets a property of the specified Selectable component.")]
    [Help("es", "Modifica una propiedad del component Selectable especificado.")]
    public sealed class SetSelectableProperty : Action {
        /// <summary>
        /// The prefix before the underscore names the group whose sub-field is written; unprefixed
        /// members are top-level Selectable properties. Unity stores enum fields by integer value,
        /// so inserting a member before existing ones would change what saved actions point at.
        /// </summary>
        public enum Property {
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
        [SerializeField] Selectable _target;
        [SerializeField] Variable _targetVar;
        [SerializeField] Property _property;
        /// <summary>
        /// Candidate values, one per enum member; OnExecute reads only the one whose case matches
        /// _property, so the others may hold leftover data without effect.
        /// </summary>
        [SerializeField] string _disabledTriggerValue;
        [SerializeField] string _highlightedTriggerValue;
        [SerializeField] string _normalTriggerValue;
        [SerializeField] string _pressedTriggerValue;
        [SerializeField] float _colorMultiplierValue;
        [SerializeField] Color _disabledColorValue;
        [SerializeField] float _fadeDurationValue;
        [SerializeField] Color _highlightedColorValue;
        [SerializeField] Color _normalColorValue;
        [SerializeField] Color _pressedColorValue;
        /// <summary>
        /// Scratch copy of the target's ColorBlock, held as a field but only used inside a single
        /// Colors_* case; nothing reads it between calls.
        /// </summary>
        ColorBlock colors;
        [SerializeField] Image _imageValue;
        [SerializeField] bool _interactableValue;
        [SerializeField] Navigation.Mode _navigationModeValue;
        [SerializeField] Selectable _selectOnDownValue;
        [SerializeField] Selectable _selectOnLeftValue;
        [SerializeField] Selectable _selectOnRightValue;
        [SerializeField] Selectable _selectOnUpValue;
        /// <summary>
        /// Scratch copy of the target's Navigation, used the same way as colors within the
        /// Navigation_* cases.
        /// </summary>
        Navigation navigation;
        [SerializeField] Sprite _disabledSpriteValue;
        [SerializeField] Sprite _highlightedSpriteValue;
        [SerializeField] Sprite _pressedSpriteValue;
        /// <summary>
        /// Scratch copy of the target's SpriteState for the SpriteState_* cases.
        /// </summary>
        SpriteState spriteState;
        [SerializeField] Graphic _targetGraphicValue;
        [SerializeField] Selectable.Transition _transitionValue;
        [SerializeField] Variable _valueVar;
        /// <summary>
        /// Defaults the target to the Selectable on this action's own GameObject, which is null if
        /// none is attached.
        /// </summary>
        protected override void OnReset() {
            _target = gameObject.GetComponent<Selectable>();
        }
        /// <summary>
        /// Assigns exactly one property, chosen by _property; a value with no case leaves the
        /// component unchanged.
        /// </summary>
        protected override void OnExecute() {
            var obj = _targetVar.GetComponent<Selectable>(_target);
            // With no Selectable resolved, the action ends before anything is read from _valueVar
            // or written.
            if (obj == null) return;
            switch (_property) {
                // AnimationTriggers is a class, so the getter returns the live object and its
                // trigger names can be set in place without assigning the property back.
                case Property.AnimationTriggers_DisabledTrigger: obj.animationTriggers.disabledTrigger = _valueVar.GetValue(_disabledTriggerValue); break;
                case Property.AnimationTriggers_HighlightedTrigger: obj.animationTriggers.highlightedTrigger = _valueVar.GetValue(_highlightedTriggerValue); break;
                case Property.AnimationTriggers_NormalTrigger: obj.animationTriggers.normalTrigger = _valueVar.GetValue(_normalTriggerValue); break;
                case Property.AnimationTriggers_PressedTrigger: obj.animationTriggers.pressedTrigger = _valueVar.GetValue(_pressedTriggerValue); break;
                // ColorBlock is a struct, so obj.colors gives a copy; editing that copy alone
                // would not reach the component, hence the write-back. For example, setting the
                // multiplier to 2 leaves the normal, pressed and other colors as they were.
                case Property.Colors_ColorMultiplier: colors = new ColorBlock(); colors = obj.colors; colors.colorMultiplier = _valueVar.GetValue(_colorMultiplierValue); obj.colors = colors; break;
                case Property.Colors_DisabledColor: colors = new ColorBlock(); colors = obj.colors; colors.disabledColor = _valueVar.GetValue(_disabledColorValue); obj.colors = colors; break;
                case Property.Colors_FadeDuration: colors = new ColorBlock(); colors = obj.colors; colors.fadeDuration = _valueVar.GetValue(_fadeDurationValue); obj.colors = colors; break;
                case Property.Colors_HighlightedColor: colors = new ColorBlock(); colors = obj.colors; colors.highlightedColor = _valueVar.GetValue(_highlightedColorValue); obj.colors = colors; break;
                case Property.Colors_NormalColor: colors = new ColorBlock(); colors = obj.colors; colors.normalColor = _valueVar.GetValue(_normalColorValue); obj.colors = colors; break;
                case Property.Colors_PressedColor: colors = new ColorBlock(); colors = obj.colors; colors.pressedColor = _valueVar.GetValue(_pressedColorValue); obj.colors = colors; break;
                // Image is resolved as a component, like the target itself, rather than through
                // GetValue, so no cast is needed.
                case Property.Image: obj.image = _valueVar.GetComponent<Image>(_imageValue); break;
                case Property.Interactable: obj.interactable = _valueVar.GetValue(_interactableValue); break;
                // Navigation is also a struct and follows the same copy, edit and assign-back
                // order; the cast turns the GetValue result into the mode enum.
                case Property.Navigation_Mode: navigation = new Navigation(); navigation = obj.navigation; navigation.mode = (Navigation.Mode)_valueVar.GetValue(_navigationModeValue); obj.navigation = navigation; break;
                // If the value is not a Selectable, the as cast yields null, which clears that
                // neighbour link instead of throwing.
                case Property.Navigation_SelectOnDown: navigation = new Navigation(); navigation = obj.navigation; navigation.selectOnDown = _valueVar.GetValue(_selectOnDownValue) as Selectable; obj.navigation = navigation; break;
                case Property.Navigation_SelectOnLeft: navigation = new Navigation(); navigation = obj.navigation; navigation.selectOnLeft = _valueVar.GetValue(_selectOnLeftValue) as Selectable; obj.navigation = navigation; break;
                case Property.Navigation_SelectOnRight: navigation = new Navigation(); navigation = obj.navigation; navigation.selectOnRight = _valueVar.GetValue(_selectOnRightValue) as Selectable; obj.navigation = navigation; break;
                case Property.Navigation_SelectOnUp: navigation = new Navigation(); navigation = obj.navigation; navigation.selectOnUp = _valueVar.GetValue(_selectOnUpValue) as Selectable; obj.navigation = navigation; break;
                // SpriteState is a struct too; a value that is not a Sprite becomes null through
                // as and removes the sprite for that state.
                case Property.SpriteState_DisabledSprite: spriteState = new SpriteState(); spriteState = obj.spriteState; spriteState.disabledSprite = _valueVar.GetValue(_disabledSpriteValue) as Sprite; obj.spriteState = spriteState; break;
                case Property.SpriteState_HighlightedSprite: spriteState = new SpriteState(); spriteState = obj.spriteState; spriteState.highlightedSprite = _valueVar.GetValue(_highlightedSpriteValue) as Sprite; obj.spriteState = spriteState; break;
                case Property.SpriteState_PressedSprite: spriteState = new SpriteState(); spriteState = obj.spriteState; spriteState.pressedSprite = _valueVar.GetValue(_pressedSpriteValue) as Sprite; obj.spriteState = spriteState; break;
                case Property.TargetGraphic: obj.targetGraphic = _valueVar.GetComponent<Graphic>(_targetGraphicValue); break;
                // Transition picks which of the groups above (colors, sprites or animation
                // triggers) reacts to state changes.
                case Property.Transition: obj.transition = (Selectable.Transition)_valueVar.GetValue(_transitionValue); break;
            }
        }
    }
}
