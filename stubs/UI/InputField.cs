// Stand-in of the Unity engine, written from the callers in src/: InputField raises onValueChanged when its
// text changes (cut to characterLimit), is focused while selected, and raises onEndEdit on submit or
// when deselected while focused.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public enum TouchScreenKeyboardType { }
}

namespace UnityEngine.UI
{
    public class InputField : Selectable, ISelectHandler, IDeselectHandler, ISubmitHandler
    {
        public enum ContentType { }
        public enum InputType { }
        public enum CharacterValidation { }
        public enum LineType { SingleLine }

        string m_Text = "";
        int m_CharacterLimit;

        public UnityEvent<string> onValueChanged { get; } = new UnityEvent<string>();
        public UnityEvent<string> onEndEdit { get; } = new UnityEvent<string>();

        public string text
        {
            get { return m_Text; }
            set
            {
                string v = value ?? "";
                if (m_CharacterLimit > 0 && v.Length > m_CharacterLimit) v = v.Substring(0, m_CharacterLimit);
                if (v == m_Text) return;
                m_Text = v;
                onValueChanged.Invoke(v);
            }
        }

        public int characterLimit { get { return m_CharacterLimit; } set { m_CharacterLimit = value < 0 ? 0 : value; text = m_Text; } }
        public ContentType contentType { get; set; }
        public LineType lineType { get; set; }
        public InputType inputType { get; set; }
        public TouchScreenKeyboardType keyboardType { get; set; }
        public CharacterValidation characterValidation { get; set; }
        public bool multiLine { get { return lineType != LineType.SingleLine; } }
        public Graphic placeholder { get; set; }
        public Text textComponent { get; set; }
        public char asteriskChar { get; set; } = '*';
        public float caretBlinkRate { get; set; } = 0.85f;
        public int caretPosition { get; set; }
        public int selectionAnchorPosition { get; set; }
        public int selectionFocusPosition { get; set; }
        public Color selectionColor { get; set; } = new Color(168f / 255f, 206f / 255f, 1f, 192f / 255f);
        public bool shouldHideMobileInput { get; set; }
        public bool isFocused { get; private set; }
        /// <summary>
        /// Fixed at false, while Unity sets it when an edit is cancelled.
        /// </summary>
        public bool wasCanceled { get { return false; } }

        public virtual void OnSelect(BaseEventData eventData)
        {
            // Focus starts at once here, while Unity's InputField only starts taking input on its
            // next update after it is selected.
            if (IsInteractable()) isFocused = true;
        }

        public virtual void OnDeselect(BaseEventData eventData)
        {
            if (isFocused) EndEdit();
        }

        public virtual void OnSubmit(BaseEventData eventData)
        {
            // Submit ends the edit here, while Unity's OnSubmit instead focuses a field that is
            // not focused and ends edits from the Enter key.
            if (IsActiveAndInteractable()) EndEdit();
        }

        void EndEdit()
        {
            isFocused = false;
            onEndEdit.Invoke(m_Text);
        }
    }
}
