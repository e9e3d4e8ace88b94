/*
 * Bridges Unity UI input to GameFlow events for one GameObject. Pointer, click, select, deselect
 * and submit arrive through the EventSystem handler interfaces, while value changes and end of
 * editing come from UnityEvent subscriptions made in Awake on whichever InputField, Toggle,
 * Slider, Scrollbar or Dropdown is present. AddListener files each listener into one of ten
 * per-event lists, but only when the GameObject holds a component able to raise that event. Every
 * handler checks enabled and its flag, builds a new event for this GameObject, sends it to the
 * matching list and then dispatches it globally.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace GameFlow
{
    /// <summary>
    /// Controls the user interface events in this GameObject.
    /// </summary>
    [Help("en", "Controls the user interface events in this GameObject.")]
    [Help("es", "Controla los eventos de interfaz de usuario en este GameObject.")]
    [DisallowMultipleComponent]
    [AddComponentMenu("")]
    public sealed class UIEventController : EventController,
                                           IPointerDownHandler,
                                           IPointerEnterHandler,
                                           IPointerExitHandler,
                                           IPointerUpHandler,
                                           IPointerClickHandler,
                                           ISelectHandler,
                                           IDeselectHandler,
                                           IMoveHandler,
                                           ISubmitHandler
    {
        /// <summary>
        /// Per-event switches; a handler fires only while its flag and the component's enabled
        /// state are both true. They are not serialized, so they start true on every load.
        /// </summary>
        bool _clickEnabled = true;
        bool _doubleClickEnabled = true;
        bool _pointerDownEnabled = true;
        bool _pointerEnterEnabled = true;
        bool _pointerExitEnabled = true;
        bool _pointerUpEnabled = true;
        bool _valueChangeEnabled = true;
        bool _endEditEnabled = true;
        bool _selectEnabled = true;
        bool _deselectEnabled = true;
        
        /// <summary>
        /// One list per event kind; registrations live only at runtime and are filled through
        /// AddListener.
        /// </summary>
        List<IEventListener> onClickListeners = new List<IEventListener>();
        List<IEventListener> onDoubleClickListeners = new List<IEventListener>();	
        List<IEventListener> onPointerDownListeners = new List<IEventListener>();
        List<IEventListener> onPointerEnterListeners = new List<IEventListener>();
        List<IEventListener> onPointerExitListeners = new List<IEventListener>();
        List<IEventListener> onPointerUpListeners = new List<IEventListener>();
        List<IEventListener> onValueChangeListeners = new List<IEventListener>();
        List<IEventListener> onEndEditListeners = new List<IEventListener>();
        List<IEventListener> onSelectListeners = new List<IEventListener>();
        List<IEventListener> onDeselectListeners = new List<IEventListener>();
        
        /// <summary>
        /// Adds a UIEventController only if components exist
        /// </summary>
        /// <param name="gameObject">GameObject to verify and add the UIEventController.</param>
        /// <returns>Returns the new added UIEventController if a components exist else returns null.</returns>
        public static EventController AddController(GameObject gameObject)
        {			
            // Selectable is compared to null explicitly; the following lines rely on
            // UnityEngine.Object's implicit bool conversion, which is false for a missing or
            // destroyed component.
            bool canReceive = (gameObject.GetComponent<Selectable>() != null);
            canReceive |= (gameObject.GetComponent<InputField>());
            canReceive |= (gameObject.GetComponent<Toggle>());
            canReceive |= (gameObject.GetComponent<Slider>());
            canReceive |= (gameObject.GetComponent<Scrollbar>());
            // The controller is attached only if at least one of these components was found;
            // otherwise null is returned and the GameObject gets no UI events from here.
            return (canReceive ? EventController.AddController(gameObject, typeof(UIEventController)) : null);
        }
        
	    void Awake()
	    {
            // Subscriptions are made once here, so a UI component added after Awake is not wired
            // to value-change or end-edit events.
            InputField inputField = gameObject.GetComponent<InputField>();
            if (inputField != null)
            {
                // Overload resolution picks OnValueChange(string) here; the same method group
                // binds to the bool overload for Toggle, float for Slider and Scrollbar, and int
                // for Dropdown, so each control reports its native value type.
                inputField.onValueChanged.AddListener(OnValueChange); 
                // End of editing has its own event, so one edit session can raise many value
                // changes followed by a single end edit.
                inputField.onEndEdit.AddListener(OnEndEdit); 
            }

            Toggle toggle = gameObject.GetComponent<Toggle>();
            if (toggle != null)
            {
                toggle.onValueChanged.AddListener(OnValueChange); 
            }

            Slider slider = gameObject.GetComponent<Slider>();
            if (slider != null)
            {
                slider.onValueChanged.AddListener(OnValueChange); 
            }

            Scrollbar scrollbar = gameObject.GetComponent<Scrollbar>();
            if (scrollbar != null)
            {
                scrollbar.onValueChanged.AddListener(OnValueChange); 
            }

            Dropdown dropdown = gameObject.GetComponent<Dropdown>();
            if (dropdown != null)
            {
                dropdown.onValueChanged.AddListener(OnValueChange); 
            }
	    }
	    
	    public override void AddListener(IEventListener listener, System.Type eventType)
	    {
		    // Each branch checks the component the event depends on at registration time; if it is
		    // missing the listener is dropped silently, and adding the component later does not
		    // bring it back.
		    if (eventType == typeof(ClickEvent))
            {
                if (gameObject.GetComponent<Selectable>() != null)
                    onClickListeners.AddOnlyOnce(listener);
            }
            else if (eventType == typeof(DoubleClickEvent))
            {
                if (gameObject.GetComponent<Selectable>() != null)
                    onDoubleClickListeners.AddOnlyOnce(listener);
            }	
			else if (eventType == typeof(PointerDownEvent))
			{
                if (gameObject.GetComponent<Selectable>() != null)
                    onPointerDownListeners.AddOnlyOnce(listener);
            }
			else if (eventType == typeof(PointerEnterEvent))
			{
                if (gameObject.GetComponent<Selectable>() != null)
                    onPointerEnterListeners.AddOnlyOnce(listener);
            }	
			else if (eventType == typeof(PointerExitEvent))
			{
                if (gameObject.GetComponent<Selectable>() != null)
                    onPointerExitListeners.AddOnlyOnce(listener);
            }	
			else if (eventType == typeof(PointerUpEvent))
			{
                if (gameObject.GetComponent<Selectable>() != null)
                    onPointerUpListeners.AddOnlyOnce(listener);
            }
			else if (eventType == typeof(ValueChangeEvent))
			{
                // Any of the five value-producing components qualifies and every branch adds to
                // the same list, so the chain only decides whether to register.
                if (gameObject.GetComponent<InputField>() != null)
                    onValueChangeListeners.AddOnlyOnce(listener);
                else if (gameObject.GetComponent<Toggle>() != null)
                    onValueChangeListeners.AddOnlyOnce(listener);
                else if (gameObject.GetComponent<Slider>() != null)
                    onValueChangeListeners.AddOnlyOnce(listener);
                else if (gameObject.GetComponent<Scrollbar>() != null)
                    onValueChangeListeners.AddOnlyOnce(listener);
                else if (gameObject.GetComponent<Dropdown>() != null)
                    onValueChangeListeners.AddOnlyOnce(listener);
            }
			else if (eventType == typeof(EndEditEvent))
			{
                // End edit is raised only by InputField, so other controls cannot register for it.
                if (gameObject.GetComponent<InputField>() != null)
                    onEndEditListeners.AddOnlyOnce(listener);
            }
			else if (eventType == typeof(SelectEvent))
			{
                if (gameObject.GetComponent<Selectable>() != null)
                    onSelectListeners.AddOnlyOnce(listener);
            }
			else if (eventType == typeof(DeselectEvent))
			{
                if (gameObject.GetComponent<Selectable>() != null)
                    onDeselectListeners.AddOnlyOnce(listener);
            }
	    }
	    
	    public override void RemoveListener(IEventListener listener, System.Type eventType)
	    {
		    // Removal skips the component checks, so a listener can be removed whether or not it
		    // was accepted.
		    if (eventType == typeof(ClickEvent))
            {
                onClickListeners.Remove(listener);
            }
            else if (eventType == typeof(DoubleClickEvent))
            {
                onDoubleClickListeners.Remove(listener);
            }
            else if (eventType == typeof(PointerDownEvent)) onPointerDownListeners.Remove(listener);
            else if (eventType == typeof(PointerEnterEvent)) onPointerEnterListeners.Remove(listener);
            else if (eventType == typeof(PointerExitEvent)) onPointerExitListeners.Remove(listener);
            else if (eventType == typeof(PointerUpEvent)) onPointerUpListeners.Remove(listener);
            else if (eventType == typeof(ValueChangeEvent)) onValueChangeListeners.Remove(listener);
            else if (eventType == typeof(EndEditEvent)) onEndEditListeners.Remove(listener);
            else if (eventType == typeof(SelectEvent)) onSelectListeners.Remove(listener);
            else if (eventType == typeof(DeselectEvent)) onDeselectListeners.Remove(listener);
        }
        
        public void OnPointerClick(PointerEventData eventData) 
        {
            if (enabled)
            {
                // clickCount counts rapid successive clicks: 1 raises only ClickEvent, 2 raises
                // ClickEvent and then DoubleClickEvent, and 3 or more raises ClickEvent alone.
                if (_clickEnabled && eventData.clickCount >= 1)
                {
                    ClickEvent ce = new ClickEvent(gameObject);
                    // position is the pointer's screen position taken from the EventSystem data.
                    ce.position = eventData.position;
                    ce.DispatchTo(onClickListeners);
                    ce.DispatchToAll();
                }

                // Double click is tested independently of the click branch, so turning click off
                // does not suppress double clicks.
                if (_doubleClickEnabled && eventData.clickCount == 2)
                {
                    DoubleClickEvent de = new DoubleClickEvent(gameObject);
                    de.position = eventData.position;
                    de.DispatchTo(onDoubleClickListeners);
                    de.DispatchToAll();
                }
            }
        }
        
        public void OnPointerDown(PointerEventData eventData) 
        {
            if (enabled && _pointerDownEnabled)
            {
                // Pointer events share one pattern: new event for this object, its screen
                // position, targeted listeners first, then the global dispatch.
                PointerDownEvent pe = new PointerDownEvent(gameObject);
                pe.position = eventData.position;
                pe.DispatchTo(onPointerDownListeners);
                pe.DispatchToAll();
            }
        }
        
        public void OnPointerEnter(PointerEventData eventData) 
        {
            if (enabled && _pointerEnterEnabled)
            {
                PointerEnterEvent pe = new PointerEnterEvent(gameObject);
                pe.position = eventData.position;
                pe.DispatchTo(onPointerEnterListeners);
                pe.DispatchToAll();
            }
        }
        
        public void OnPointerExit(PointerEventData eventData) 
        {
            if (enabled && _pointerExitEnabled)
            {
                PointerExitEvent pe = new PointerExitEvent(gameObject);
                pe.position = eventData.position;
                pe.DispatchTo(onPointerExitListeners);
                pe.DispatchToAll();
            }
        }

        public void OnPointerUp(PointerEventData eventData) 
        {
            if (enabled && _pointerUpEnabled)
            {
                PointerUpEvent pe = new PointerUpEvent(gameObject);
                pe.position = eventData.position;
                pe.DispatchTo(onPointerUpListeners);
                pe.DispatchToAll();
            }
        }
        
        void OnValueChange(string stringValue) 
        {
            // UnityEvent listeners run even while this component is disabled, so the enabled test
            // here is what silences value changes.
            if (enabled && _valueChangeEnabled)
            {
                // Built from the raw string, for example the full current text of an InputField
                // after each keystroke.
                ValueChangeEvent ve = new ValueChangeEvent(gameObject, stringValue);
                ve.DispatchTo(onValueChangeListeners);
                ve.DispatchToAll();
            }
        }
        
        void OnValueChange(bool toggleValue) 
        {
            if (enabled && _valueChangeEnabled)
            {
                // Toggle state arrives as a bool.
                ValueChangeEvent ve = new ValueChangeEvent(gameObject, toggleValue);
                ve.DispatchTo(onValueChangeListeners);
                ve.DispatchToAll();
            }
        }
        
        void OnValueChange(int intValue) 
        {
            if (enabled && _valueChangeEnabled)
            {
                // Dropdown reports the index of the selected option as an int.
                ValueChangeEvent ve = new ValueChangeEvent(gameObject, intValue);
                ve.DispatchTo(onValueChangeListeners);
                ve.DispatchToAll();
            }
        }
        
        void OnValueChange(float floatValue) 
        {
            if (enabled && _valueChangeEnabled)
            {
                // Slider and Scrollbar both report floats; a Scrollbar value lies between 0 and 1.
                ValueChangeEvent ve = new ValueChangeEvent(gameObject, floatValue);
                ve.DispatchTo(onValueChangeListeners);
                ve.DispatchToAll();
            }
        }

        void OnEndEdit(string stringValue) 
        {
            if (enabled && _endEditEnabled)
            {
                // Carries the final text when editing ends, whether by submitting or by leaving
                // the field.
                EndEditEvent ee = new EndEditEvent(gameObject, stringValue);
                ee.DispatchTo(onEndEditListeners);
                ee.DispatchToAll();
            }
        }

        public void OnSelect(BaseEventData eventData) 
        {
            // Raised when the EventSystem makes this object the selected one, by pointer or by
            // navigation.
            if (enabled && _selectEnabled)
            {
                // Selection events carry no position, only the source object.
                SelectEvent se = new SelectEvent(gameObject);
                se.DispatchTo(onSelectListeners);
                se.DispatchToAll();
            }
        }

        public void OnDeselect(BaseEventData eventData) 
        {
            if (enabled && _deselectEnabled)
            {
                DeselectEvent de = new DeselectEvent(gameObject);
                de.DispatchTo(onDeselectListeners);
                de.DispatchToAll();
            }
        }

        public void OnMove(AxisEventData eventData) 
        {

        }

        public void OnSubmit(BaseEventData eventData) 
        {
            // Submit, such as a keyboard or gamepad confirm on the selected control, is reported
            // as a ClickEvent so click listeners react to it; it is gated by the click flag and
            // sets no position.
            if (enabled && _clickEnabled)
            {
                ClickEvent ce = new ClickEvent(gameObject);
                ce.DispatchTo(onClickListeners);
                ce.DispatchToAll();
            }
        }
        
        void InitUIEvent(UIEvent e)
        {
            e.source = gameObject;
        }
    }
}
