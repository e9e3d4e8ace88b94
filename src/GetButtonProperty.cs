/*
 * Reads one property of a UI Button into the inherited _output. OnReset points _source at the
 * Button on the same GameObject. OnExecute looks the button up through _sourceVar and _source,
 * returns when it is null, and otherwise switches on _property. Members with an underscore reach
 * into a grouped value on the button, such as its animation triggers, colour block, navigation
 * settings or sprite state, and return a single field of it. The rest read the button directly.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GameFlow {
    [Help("en", "Gets a property of the specified Button component.")]
    [Help("es", "Lee una propiedad del componente Button especificado.")]
    [AddComponentMenu("")]
    public sealed class GetButtonProperty : Function {

        /// <summary>
        /// Prefix_Member names mirror button.prefix.member in the switch. For example,
        /// Colors_FadeDuration reads button.colors.fadeDuration. The selection is serialized as an
        /// integer, so appending is the only change that keeps saved choices intact.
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

        /// <summary>
        /// OnReset assigns the Button on this GameObject, or null when there is none.
        /// </summary>
        [SerializeField] private Button _source;
        [SerializeField] private Variable _sourceVar;
        [SerializeField] private Property _property;

        #region Setup & Teardown

        protected override void OnReset() {
            _source = gameObject.GetComponent<Button>();
        }

        #endregion

        #region Execution

        protected override void OnExecute() {
            // Execution ends here without writing _output when no Button was found.
            Button button = _sourceVar.GetComponent( _source );
            if ( button == null )
                return;

            switch ( _property ) {
                case Property.AnimationTriggers_DisabledTrigger:
                    // The four trigger values are the names of the Animator triggers fired for
                    // each state, so they reach _output as strings.
                    _output.SetValue( button.animationTriggers.disabledTrigger );
                    break;
                case Property.AnimationTriggers_HighlightedTrigger:
                    _output.SetValue( button.animationTriggers.highlightedTrigger );
                    break;
                case Property.AnimationTriggers_NormalTrigger:
                    _output.SetValue( button.animationTriggers.normalTrigger );
                    break;
                case Property.AnimationTriggers_PressedTrigger:
                    _output.SetValue( button.animationTriggers.pressedTrigger );
                    break;
                case Property.Animator:
                    // animator is the Animator component used for trigger transitions, and it may
                    // be null.
                    _output.SetValue( button.animator );
                    break;
                case Property.Colors_ColorMultiplier:
                    // colorMultiplier scales every tint colour in the block. For example, a
                    // multiplier of 2 turns a normal colour of (0.5,0.5,0.5) into (1,1,1).
                    _output.SetValue( button.colors.colorMultiplier );
                    break;
                case Property.Colors_DisabledColor:
                    _output.SetValue( button.colors.disabledColor );
                    break;
                case Property.Colors_FadeDuration:
                    // fadeDuration is the time in seconds for a colour tint transition, and it is
                    // written as a float.
                    _output.SetValue( button.colors.fadeDuration );
                    break;
                case Property.Colors_HighlightedColor:
                    _output.SetValue( button.colors.highlightedColor );
                    break;
                case Property.Colors_NormalColor:
                    _output.SetValue( button.colors.normalColor );
                    break;
                case Property.Colors_PressedColor:
                    _output.SetValue( button.colors.pressedColor );
                    break;
                case Property.Image:
                    // image and targetGraphic both refer to the graphic that shows the button's
                    // state. image yields it as an Image, and targetGraphic as a general Graphic.
                    _output.SetValue( button.image );
                    break;
                case Property.Interactable:
                    _output.SetValue( button.interactable );
                    break;
                case Property.Navigation_Mode:
                    // navigation.mode is a Navigation.Mode enum. The four select-on entries that
                    // follow each yield a Selectable reference, which may be null.
                    _output.SetValue( button.navigation.mode );
                    break;
                case Property.Navigation_SelectOnDown:
                    _output.SetValue( button.navigation.selectOnDown );
                    break;
                case Property.Navigation_SelectOnLeft:
                    _output.SetValue( button.navigation.selectOnLeft );
                    break;
                case Property.Navigation_SelectOnRight:
                    _output.SetValue( button.navigation.selectOnRight );
                    break;
                case Property.Navigation_SelectOnUp:
                    _output.SetValue( button.navigation.selectOnUp );
                    break;
                case Property.SpriteState_DisabledSprite:
                    // The sprite state entries write Sprite references used by the sprite swap
                    // transition, and each may be null.
                    _output.SetValue( button.spriteState.disabledSprite );
                    break;
                case Property.SpriteState_HighlightedSprite:
                    _output.SetValue( button.spriteState.highlightedSprite );
                    break;
                case Property.SpriteState_PressedSprite:
                    _output.SetValue( button.spriteState.pressedSprite );
                    break;
                case Property.TargetGraphic:
                    _output.SetValue( button.targetGraphic );
                    break;
                case Property.Transition:
                    // transition is a Selectable.Transition enum that decides whether colour tint,
                    // sprite swap, animation or nothing is used.
                    _output.SetValue( button.transition );
                    break;
            }
        }

        #endregion
    }
}
