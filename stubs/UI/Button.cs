// Stand-in of the Unity engine, written from the callers in src/: a click or a submit on an active,
// interactable Button invokes onClick.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Button : Selectable, IPointerClickHandler, ISubmitHandler
    {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();

        public virtual void OnPointerClick(PointerEventData eventData) { Press(); }
        public virtual void OnSubmit(BaseEventData eventData) { Press(); }

        void Press()
        {
            if (IsActiveAndInteractable()) onClick.Invoke();
        }
    }
}
