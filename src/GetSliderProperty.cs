/*
 * Reads one chosen property of a UI Slider and writes it to the function's output. The slider
 * comes from `_sourceVar.GetComponent`, given the inspector-assigned `_source`. A switch on
 * `_property` picks either a direct Slider property or a field nested inside one of its grouped
 * settings. If no slider is resolved, nothing is written.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GameFlow
{
    [Help("en", "Gets a property of the specified Slider component.")]
    [Help("es", "Lee una propiedad del componente Slider especificado.")]
    [AddComponentMenu("")]
    public sealed class GetSliderProperty : Function
    {
        /// <summary>
        /// Member names with an underscore map to a nested path: the part before the underscore is
        /// the Slider property and the part after is its field. For example, `Colors_NormalColor`
        /// reads `src.colors.normalColor`. Unity stores the selected member by its integer value,
        /// so only append new members.
        /// </summary>
        public enum Property
        {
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

        /// <summary>
        /// Inspector-assigned slider, passed to `_sourceVar.GetComponent` on each execution.
        /// </summary>
        [SerializeField]
        private Slider _source = null;
        /// <summary>
        /// Variable through which the slider is resolved when the function runs.
        /// </summary>
        [SerializeField]
        private Variable _sourceVar = null;
        /// <summary>
        /// Selects which slider value OnExecute writes to the output.
        /// </summary>
        [SerializeField]
        private Property _property = Property.AnimationTriggers_DisabledTrigger;

        protected override void OnReset()
        {
            // Prefills `_source` with the Slider on the same GameObject, or null if it has none.
            _source = gameObject.GetComponent<Slider>();
        }

        protected override void OnExecute()
        {
            var src = _sourceVar.GetComponent<Slider>(_source);
            // A null or destroyed slider ends execution here, leaving the output untouched.
            if (src == null)
            {
                return;
            }
            switch (_property)
            {
                case Property.AnimationTriggers_DisabledTrigger:
                    // The AnimationTriggers values are trigger names (strings) that the Selectable
                    // sends to its Animator for each state.
                    _output.SetValue(src.animationTriggers.disabledTrigger);
                    break;
                case Property.AnimationTriggers_HighlightedTrigger:
                    _output.SetValue(src.animationTriggers.highlightedTrigger);
                    break;
                case Property.AnimationTriggers_NormalTrigger:
                    _output.SetValue(src.animationTriggers.normalTrigger);
                    break;
                case Property.AnimationTriggers_PressedTrigger:
                    _output.SetValue(src.animationTriggers.pressedTrigger);
                    break;
                case Property.Animator:
                    _output.SetValue(src.animator);
                    break;
                case Property.Colors_ColorMultiplier:
                    // Reads `colorMultiplier` from the ColorBlock, the factor applied to the tint
                    // colors of the color transition.
                    _output.SetValue(src.colors.colorMultiplier);
                    break;
                case Property.Colors_DisabledColor:
                    _output.SetValue(src.colors.disabledColor);
                    break;
                case Property.Colors_FadeDuration:
                    // `fadeDuration` is the time, in seconds, that the color transition takes to
                    // fade between states.
                    _output.SetValue(src.colors.fadeDuration);
                    break;
                case Property.Colors_HighlightedColor:
                    _output.SetValue(src.colors.highlightedColor);
                    break;
                case Property.Colors_NormalColor:
                    _output.SetValue(src.colors.normalColor);
                    break;
                case Property.Colors_PressedColor:
                    _output.SetValue(src.colors.pressedColor);
                    break;
                case Property.Direction:
                    _output.SetValue(src.direction);
                    break;
                case Property.FillRect:
                    _output.SetValue(src.fillRect);
                    break;
                case Property.HandleRect:
                    _output.SetValue(src.handleRect);
                    break;
                case Property.Image:
                    _output.SetValue(src.image);
                    break;
                case Property.Interactable:
                    _output.SetValue(src.interactable);
                    break;
                case Property.MaxValue:
                    _output.SetValue(src.maxValue);
                    break;
                case Property.MinValue:
                    _output.SetValue(src.minValue);
                    break;
                case Property.Navigation_Mode:
                    // Reads the navigation mode enum. The `SelectOn` entries below return the
                    // explicit neighbour Selectables used by that navigation.
                    _output.SetValue(src.navigation.mode);
                    break;
                case Property.Navigation_SelectOnDown:
                    _output.SetValue(src.navigation.selectOnDown);
                    break;
                case Property.Navigation_SelectOnLeft:
                    _output.SetValue(src.navigation.selectOnLeft);
                    break;
                case Property.Navigation_SelectOnRight:
                    _output.SetValue(src.navigation.selectOnRight);
                    break;
                case Property.Navigation_SelectOnUp:
                    _output.SetValue(src.navigation.selectOnUp);
                    break;
                case Property.NormalizedValue:
                    // `normalizedValue` maps the current value into the 0 to 1 range between
                    // `minValue` and `maxValue`. With min 0, max 10 and value 2.5, the output is
                    // 0.25.
                    _output.SetValue(src.normalizedValue);
                    break;
                case Property.SpriteState_DisabledSprite:
                    _output.SetValue(src.spriteState.disabledSprite);
                    break;
                case Property.SpriteState_HighlightedSprite:
                    _output.SetValue(src.spriteState.highlightedSprite);
                    break;
                case Property.SpriteState_PressedSprite:
                    _output.SetValue(src.spriteState.pressedSprite);
                    break;
                case Property.TargetGraphic:
                    _output.SetValue(src.targetGraphic);
                    break;
                case Property.Transition:
                    _output.SetValue(src.transition);
                    break;
                case Property.Value:
                    // The raw value within `minValue` to `maxValue`, not normalized.
                    _output.SetValue(src.value);
                    break;
                case Property.WholeNumbers:
                    // When `wholeNumbers` is true, the slider limits its value to integers.
                    _output.SetValue(src.wholeNumbers);
                    break;
            }
        }
    }
}
