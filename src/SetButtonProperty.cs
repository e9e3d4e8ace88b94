/*
 * Sets one chosen property of a UI Button when the action executes. The Button comes from
 * _targetVar.GetComponent, which is handed the inspector reference. The new value comes from
 * _valueVar.GetValue, which is handed the inspector field for that property, and _property picks
 * the single property that is written. Simple properties are assigned directly. The colors,
 * navigation and sprite-state groups are struct values, so each of those cases reads the whole
 * struct from the Button, changes one member and assigns the struct back. OnReset points the
 * target at a Button on the same GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GameFlow {
    [AddComponentMenu("")]
    [Help("en", "Modifies the value of a property of the specified Button component.")]
    [Help("es", "Modifica el valor de una propiedad del componente Button especificado.")]
    public sealed class SetButtonProperty: Action {
        /// <summary>
        /// Unity serializes enum fields by their integer value, so _property in saved actions
        /// refers to a position in this list. Inserting or reordering members changes which
        /// property existing actions set.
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
        };

        
        
        // target
        [SerializeField] Button _target;
        [SerializeField] Variable _targetVar;
        /// <summary>
        /// Resolves the Button again on every read by passing the inspector reference to
        /// _targetVar.GetComponent, which is why OnExecute reads it once into a local.
        /// </summary>
        public Button target   { get { return _targetVar.GetComponent<Button>(_target); } }

        // property
        [SerializeField] Property _property;

        // value
        [SerializeField] string _disabledTriggerValue;
        /// <summary>
        /// Each value field pairs with one Property member, and only the one matching _property is
        /// passed to _valueVar.GetValue when the action runs.
        /// </summary>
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
        /// Scratch copies for the struct cases. colors, navigation and spriteState are not
        /// serialized, and each case that uses one overwrites it from the Button first, so nothing
        /// carries over between executions.
        /// </summary>
        ColorBlock colors;
        [SerializeField] Image _imageValue;
        [SerializeField] bool _interactableValue;
        [SerializeField] Navigation.Mode _navigationModeValue;
        [SerializeField] Selectable _selectOnDownValue, _selectOnLeftValue, _selectOnRightValue, _selectOnUpValue;
        Navigation navigation;
        [SerializeField] Sprite _disabledSpriteValue, _highlightedSpriteValue, _pressedSpriteValue;
        SpriteState spriteState;
        [SerializeField] Graphic _targetGraphicValue;
        [SerializeField] Selectable.Transition _transitionValue;
        [SerializeField] Variable _valueVar;

        //---------------------------------

        protected override void OnReset() {
            // GetComponent gives null when this GameObject has no Button.
            _target = gameObject.GetComponent<Button>();
        }

        protected override void OnExecute() {
            var target = this.target;
            // When no Button is resolved, the action returns without writing anything.
            if(target == null) return;
            
            switch(_property) {
            // AnimationTriggers is a class, so the trigger name is written straight into the
            // Button's own instance and animationTriggers needs no reassignment.
            case Property.AnimationTriggers_DisabledTrigger: target.animationTriggers.disabledTrigger = _valueVar.GetValue(_disabledTriggerValue); break;
            case Property.AnimationTriggers_HighlightedTrigger: target.animationTriggers.highlightedTrigger = _valueVar.GetValue(_highlightedTriggerValue); break;
            case Property.AnimationTriggers_NormalTrigger: target.animationTriggers.normalTrigger = _valueVar.GetValue(_normalTriggerValue); break;
            case Property.AnimationTriggers_PressedTrigger: target.animationTriggers.pressedTrigger = _valueVar.GetValue(_pressedTriggerValue); break;
            case Property.Colors_ColorMultiplier:
                colors = new ColorBlock();
                // ColorBlock is a struct, so target.colors returns a copy, and the changed copy
                // must be assigned back at the end of the case or the Button keeps its old colors.
                // Example: with normalColor white and pressedColor grey, the Colors_PressedColor
                // case copies both, replaces only pressedColor and writes back a block whose other
                // members are unchanged.
                colors = target.colors;
                colors.colorMultiplier = _valueVar.GetValue(_colorMultiplierValue);
                target.colors = colors;
            break;
            case Property.Colors_DisabledColor:
                colors = new ColorBlock();
                colors = target.colors;
                colors.disabledColor = _valueVar.GetValue(_disabledColorValue);                
                target.colors = colors;
            break;
            case Property.Colors_FadeDuration:
                colors = new ColorBlock();
                colors = target.colors;
                // fadeDuration is the tint transition time in seconds, and as in the other color
                // cases only this member of the block changes.
                colors.fadeDuration = _valueVar.GetValue(_fadeDurationValue);
                target.colors = colors;
            break;
            case Property.Colors_HighlightedColor:
                colors = new ColorBlock();
                colors = target.colors;
                colors.highlightedColor = _valueVar.GetValue(_highlightedColorValue);
                target.colors = colors;
            break;                        
            case Property.Colors_NormalColor:
                colors = new ColorBlock();
                colors = target.colors;
                colors.normalColor = _valueVar.GetValue(_normalColorValue);
                target.colors = colors;
            break;
            case Property.Colors_PressedColor:
                colors = new ColorBlock();
                colors = target.colors;
                colors.pressedColor = _valueVar.GetValue(_pressedColorValue);
                target.colors = colors;
            break;
            // Image and TargetGraphic take component references, so they go through GetComponent
            // instead of GetValue.
            case Property.Image: target.image = _valueVar.GetComponent<Image>(_imageValue); break;
            case Property.Interactable: target.interactable = _valueVar.GetValue(_interactableValue); break;
            case Property.Navigation_Mode:
                navigation = new Navigation();
                // Navigation is a struct as well, so it is read, changed in one member and
                // assigned back for the Button to see the change.
                navigation = target.navigation;
                // The result of GetValue is cast back to Navigation.Mode. Unity follows the
                // selectOn links only when the mode is Explicit.
                navigation.mode = (Navigation.Mode) _valueVar.GetValue(_navigationModeValue);
                target.navigation = navigation;
            break;  
            case Property.Navigation_SelectOnDown:
                navigation = new Navigation();
                navigation = target.navigation;
                // The as cast yields null when the variable's value is not a Selectable, which
                // clears the down link instead of throwing.
                navigation.selectOnDown = _valueVar.GetValue(_selectOnDownValue) as Selectable;
                target.navigation = navigation;
            break;                          
            case Property.Navigation_SelectOnLeft:
                navigation = new Navigation();
                navigation = target.navigation;
                navigation.selectOnLeft = _valueVar.GetValue(_selectOnLeftValue) as Selectable;
                target.navigation = navigation;
            break;
            
            case Property.Navigation_SelectOnRight:
                navigation = new Navigation();
                navigation = target.navigation;
                navigation.selectOnRight = _valueVar.GetValue(_selectOnRightValue) as Selectable;
                target.navigation = navigation;
            break;
            
            case Property.Navigation_SelectOnUp:
                navigation = new Navigation();
                navigation = target.navigation;
                navigation.selectOnUp = _valueVar.GetValue(_selectOnUpValue) as Selectable;
                target.navigation = navigation;
            break;

            case Property.SpriteState_DisabledSprite:
                spriteState = new SpriteState();
                // SpriteState follows the same copy, change and write-back pattern, and its
                // sprites are shown only when transition is SpriteSwap.
                spriteState = target.spriteState;
                // As with navigation, a value that is not a Sprite becomes null through the as
                // cast and removes the disabled sprite.
                spriteState.disabledSprite = _valueVar.GetValue(_disabledSpriteValue) as Sprite;
                target.spriteState = spriteState;
            break;
            
            
            case Property.SpriteState_HighlightedSprite:
                spriteState = new SpriteState();
                spriteState = target.spriteState;
                spriteState.highlightedSprite = _valueVar.GetValue(_highlightedSpriteValue) as Sprite;
                target.spriteState = spriteState;
            break;
            
            case Property.SpriteState_PressedSprite:
                spriteState = new SpriteState();
                spriteState = target.spriteState;
                spriteState.pressedSprite = _valueVar.GetValue(_pressedSpriteValue) as Sprite;
                target.spriteState = spriteState;
            break;
            
            // targetGraphic is the Graphic whose color or sprite the transitions change.
            case Property.TargetGraphic: target.targetGraphic = _valueVar.GetComponent<Graphic>(_targetGraphicValue); break;
            // Transition decides which group above takes effect: ColorTint uses colors, SpriteSwap
            // uses spriteState and Animation uses animationTriggers.
            case Property.Transition: target.transition = (Selectable.Transition) _valueVar.GetValue(_transitionValue); break;
            }
        }
    }
}
