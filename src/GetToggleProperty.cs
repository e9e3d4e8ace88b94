/*
 * Reads one property of a UnityEngine.UI Toggle and writes it to _output each time the block
 * executes. This includes fields nested in the Toggle's animation triggers, color block,
 * navigation and sprite state. The Toggle comes from _sourceVar with _source as the fallback, and
 * _source defaults to the Toggle on the block's own GameObject. Enum members named Struct_Field
 * read that field of the nested value.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GameFlow
{
    /// <summary>
    /// Gets properties from <see cref="UnityEngine.UI.Toggle"/> component.
    /// </summary>
    [AddComponentMenu("")]
    [Help("en", "Gets a property of the specified Toggle component.")]
    [Help("es", "Lee una propiedad del componente Toggle especificado.")]
    public sealed class GetToggleProperty : Function
    {
        /// <summary>
        /// Toggle properties.
        /// </summary>
        public enum Property
        {
            /// <summary>
            /// Unity saves _property as the member's integer, so inserting or reordering members
            /// changes what existing blocks read.
            /// </summary>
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
            Transition,
        }

        /// <summary>
        /// Toggle component to get the property from.
        /// </summary>
        [SerializeField]
        private Toggle _source = null;

        /// <summary>
        /// Source.
        /// </summary>
        [SerializeField]
        private Variable _sourceVar = null;

        /// <summary>
        /// Toggle property to get.
        /// </summary>
        [SerializeField]
        private Property _property = Property.AnimationTriggers_DisabledTrigger;
        
        #region Function implementation
        /// <summary>
        /// Runs on reset. GetComponent yields null if this GameObject has no Toggle, which leaves
        /// the block to rely on _sourceVar.
        /// </summary>
        protected override void OnReset()
        {
            _source = gameObject.GetComponent<Toggle>();
        }

        /// <summary>
        /// Gets the value.
        /// </summary>
        protected override void OnExecute()
        {
            // The Toggle is resolved on every execution rather than cached, so a change to
            // _sourceVar between runs takes effect on the next run.
            var toggle = _sourceVar.GetComponent<Toggle>(_source);
            // With no Toggle the method returns before touching _output, which keeps its previous
            // value.
            if (toggle == null)
                return;

            switch (_property)
            {
            // The four trigger members return, as strings, the animator trigger names stored on
            // the Toggle.
            case GetToggleProperty.Property.AnimationTriggers_DisabledTrigger:
                _output.SetValue(toggle.animationTriggers.disabledTrigger);
                break;
            case GetToggleProperty.Property.AnimationTriggers_HighlightedTrigger:
                _output.SetValue(toggle.animationTriggers.highlightedTrigger);
                break;
            case GetToggleProperty.Property.AnimationTriggers_NormalTrigger:
                _output.SetValue(toggle.animationTriggers.normalTrigger);
                break;
            case GetToggleProperty.Property.AnimationTriggers_PressedTrigger:
                _output.SetValue(toggle.animationTriggers.pressedTrigger);
                break;
            case GetToggleProperty.Property.Animator:
                _output.SetValue(toggle.animator);
                break;
            // ColorMultiplier and FadeDuration are floats and the other color members are Color
            // values; all come from the ColorBlock used by the color-tint transition.
            case GetToggleProperty.Property.Colors_ColorMultiplier:
                _output.SetValue(toggle.colors.colorMultiplier);
                break;
            case GetToggleProperty.Property.Colors_DisabledColor:
                _output.SetValue(toggle.colors.disabledColor);
                break;
            case GetToggleProperty.Property.Colors_FadeDuration:
                _output.SetValue(toggle.colors.fadeDuration);
                break;
            case GetToggleProperty.Property.Colors_HighlightedColor:
                _output.SetValue(toggle.colors.highlightedColor);
                break;
            case GetToggleProperty.Property.Colors_NormalColor:
                _output.SetValue(toggle.colors.normalColor);
                break;
            case GetToggleProperty.Property.Colors_PressedColor:
                _output.SetValue(toggle.colors.pressedColor);
                break;
            // Group is the ToggleGroup this Toggle belongs to, and it is written as null when
            // there is none.
            case GetToggleProperty.Property.Group:
                _output.SetValue(toggle.group);
                break;
            case GetToggleProperty.Property.Image:
                _output.SetValue(toggle.image);
                break;
            case GetToggleProperty.Property.Interactable:
                _output.SetValue(toggle.interactable);
                break;
            // IsOn is the current checked state; reading it does not raise the Toggle's change
            // event.
            case GetToggleProperty.Property.IsOn:
                _output.SetValue(toggle.isOn);
                break;
            // Navigation_Mode is the navigation mode enum. The four SelectOn members return the
            // Selectable set for that direction, which Unity only follows when the mode is
            // Explicit.
            case GetToggleProperty.Property.Navigation_Mode:
                _output.SetValue(toggle.navigation.mode);
                break;
            case GetToggleProperty.Property.Navigation_SelectOnDown:
                _output.SetValue(toggle.navigation.selectOnDown);
                break;
            case GetToggleProperty.Property.Navigation_SelectOnLeft:
                _output.SetValue(toggle.navigation.selectOnLeft);
                break;
            case GetToggleProperty.Property.Navigation_SelectOnRight:
                _output.SetValue(toggle.navigation.selectOnRight);
                break;
            case GetToggleProperty.Property.Navigation_SelectOnUp:
                _output.SetValue(toggle.navigation.selectOnUp);
                break;
            // The sprite members return the sprites swapped in by the sprite-swap transition, and
            // they may be null when none is assigned.
            case GetToggleProperty.Property.SpriteState_DisabledSprite:
                _output.SetValue(toggle.spriteState.disabledSprite);
                break;
            case GetToggleProperty.Property.SpriteState_HighlightedSprite:
                _output.SetValue(toggle.spriteState.highlightedSprite);
                break;
            case GetToggleProperty.Property.SpriteState_PressedSprite:
                _output.SetValue(toggle.spriteState.pressedSprite);
                break;
            // TargetGraphic is the Graphic that the transition recolors or swaps; Transition says
            // which kind of transition is active.
            case GetToggleProperty.Property.TargetGraphic:
                _output.SetValue(toggle.targetGraphic);
                break;
            case GetToggleProperty.Property.Transition:
                _output.SetValue(toggle.transition);
                break;
            }
        }
        #endregion
    }
}
