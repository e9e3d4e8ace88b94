/*
 * Reads one selected property of a UnityEngine.UI InputField and writes it to the output variable.
 * The InputField is looked up on each execution through _sourceVar, with the inspector-assigned
 * _source passed in. OnReset prefills _source with an InputField from the same GameObject.
 * Property members containing an underscore name a field inside one of the InputField's grouped
 * settings (animationTriggers, colors, navigation, spriteState); the switch reads the group first,
 * then that field. A missing InputField ends execution without writing anything.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GameFlow
{
    [Help("en","Gets a property of the specified Input Field component.")]
    [Help("es","Lee una propiedad del componente Input Field especificado.")]
    [AddComponentMenu("")]
    public sealed class GetInputFieldProperty : Function
    {
        /// <summary>
        /// Every member has exactly one case in OnExecute. Unity stores enum fields as integers, so
        /// each member's position is what saved instances refer to. Reordering or inserting members
        /// changes which property existing assets read.
        /// </summary>
        public enum Property
        {
            AnimationTriggers_DisabledTrigger,
            AnimationTriggers_HighlightedTrigger,
            AnimationTriggers_NormalTrigger,
            AnimationTriggers_PressedTrigger,
            Animator,
            AsteriskChar,
            CaretBlinkRate,
            CaretPosition,
            CharacterLimit,
            CharacterValidation,
            Colors_ColorMultiplier,
            Colors_DisabledColor,
            Colors_FadeDuration,
            Colors_HighlightedColor,
            Colors_NormalColor,
            Colors_PressedColor,
            ContentType,
            Image,
            InputType,
            Interactable,
            IsFocused,
            KeyboardType,
            LineType,
            MultiLine,
            Navigation_Mode,
            Navigation_SelectOnDown,
            Navigation_SelectOnLeft,
            Navigation_SelectOnRight,
            Navigation_SelectOnUp,
            Placeholder,
            SelectionAnchorPosition,
            SelectionColor,
            SelectionFocusPosition,
            ShouldHideMobileInput,
            SpriteState_DisabledSprite,
            SpriteState_HighlightedSprite,
            SpriteState_PressedSprite,
            TargetGraphic,
            Text,
            TextComponent,
            Transition,
            WasCanceled
        }
        
        [SerializeField] private InputField _source = null;
        [SerializeField] private Variable _sourceVar = null;
        /// <summary>
        /// default(Property) is the member with value 0, AnimationTriggers_DisabledTrigger, so new
        /// instances read that property until changed.
        /// </summary>
        [SerializeField] private Property _property = default(Property);
        
        #region EVENT HANDLERS

        protected override void OnReset()
        {
            // Null when the GameObject has no InputField; the target must then be assigned by hand
            // or supplied through _sourceVar.
            _source = gameObject.GetComponent<InputField>();
        }

        protected override void OnExecute()
        {
            InputField src = _sourceVar.GetComponent<InputField>(_source);

            // The output is left unchanged when no InputField is resolved.
            if (src == null)
                return;

            switch (_property)
            {
                // Animation trigger entries are written as strings.
                case Property.AnimationTriggers_DisabledTrigger: _output.SetValue(src.animationTriggers.disabledTrigger); break;
                case Property.AnimationTriggers_HighlightedTrigger: _output.SetValue(src.animationTriggers.highlightedTrigger); break;
                case Property.AnimationTriggers_NormalTrigger: _output.SetValue(src.animationTriggers.normalTrigger); break;
                case Property.AnimationTriggers_PressedTrigger: _output.SetValue(src.animationTriggers.pressedTrigger); break;
                case Property.Animator: _output.SetValue(src.animator); break;
                // asteriskChar is a char and is converted with ToString, so the output receives a
                // one-character string, e.g. '*' becomes "*".
                case Property.AsteriskChar: _output.SetValue(src.asteriskChar.ToString()); break;
                case Property.CaretBlinkRate: _output.SetValue(src.caretBlinkRate); break;
                case Property.CaretPosition: _output.SetValue(src.caretPosition); break;
                case Property.CharacterLimit: _output.SetValue(src.characterLimit); break;
                case Property.CharacterValidation: _output.SetValue(src.characterValidation); break;
                // colors is a ColorBlock struct read whole in each case, and only the requested
                // field is kept. colorMultiplier and fadeDuration are floats; the other entries
                // are Colors.
                case Property.Colors_ColorMultiplier: _output.SetValue(src.colors.colorMultiplier); break;
                case Property.Colors_DisabledColor: _output.SetValue(src.colors.disabledColor); break;
                case Property.Colors_FadeDuration: _output.SetValue(src.colors.fadeDuration); break;
                case Property.Colors_HighlightedColor: _output.SetValue(src.colors.highlightedColor); break;
                case Property.Colors_NormalColor: _output.SetValue(src.colors.normalColor); break;
                case Property.Colors_PressedColor: _output.SetValue(src.colors.pressedColor); break;
                case Property.ContentType: _output.SetValue(src.contentType); break;
                case Property.Image: _output.SetValue(src.image); break;
                case Property.InputType: _output.SetValue(src.inputType); break;
                case Property.Interactable: _output.SetValue(src.interactable); break;
                case Property.IsFocused: _output.SetValue(src.isFocused); break;
                case Property.KeyboardType: _output.SetValue(src.keyboardType); break;
                case Property.LineType: _output.SetValue(src.lineType); break;
                case Property.MultiLine: _output.SetValue(src.multiLine); break;
                // navigation.mode is an enum. The SelectOn entries are Selectables and can be null
                // when no explicit neighbour is set.
                case Property.Navigation_Mode: _output.SetValue(src.navigation.mode); break;
                case Property.Navigation_SelectOnDown: _output.SetValue(src.navigation.selectOnDown); break;
                case Property.Navigation_SelectOnLeft: _output.SetValue(src.navigation.selectOnLeft); break;
                case Property.Navigation_SelectOnRight: _output.SetValue(src.navigation.selectOnRight); break;
                case Property.Navigation_SelectOnUp: _output.SetValue(src.navigation.selectOnUp); break;
                case Property.Placeholder: _output.SetValue(src.placeholder); break;
                // Selection anchor and focus positions are character indices into the text, like
                // CaretPosition.
                case Property.SelectionAnchorPosition: _output.SetValue(src.selectionAnchorPosition); break;
                case Property.SelectionColor: _output.SetValue(src.selectionColor); break;
                case Property.SelectionFocusPosition: _output.SetValue(src.selectionFocusPosition); break;
                case Property.ShouldHideMobileInput: _output.SetValue(src.shouldHideMobileInput); break;
                case Property.SpriteState_DisabledSprite: _output.SetValue(src.spriteState.disabledSprite); break;
                case Property.SpriteState_HighlightedSprite: _output.SetValue(src.spriteState.highlightedSprite); break;
                case Property.SpriteState_PressedSprite: _output.SetValue(src.spriteState.pressedSprite); break;
                case Property.TargetGraphic: _output.SetValue(src.targetGraphic); break;
                // text is the field's current string content, not the placeholder's.
                case Property.Text: _output.SetValue(src.text); break;
                case Property.TextComponent: _output.SetValue(src.textComponent); break;
                case Property.Transition: _output.SetValue(src.transition); break;
                case Property.WasCanceled: _output.SetValue(src.wasCanceled); break;
            }
        }

        #endregion
    }
}
