/*
 * Program run when the application gains or loses focus. Loading initializes
 * ApplicationEventController. Registration subscribes straight to ApplicationFocusEvent, with no
 * listening range or controllers. Each event's isFocused flag is written to the cached IsFocused
 * parameter.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Program to be executed when the application gets or loses focus.")]
    [Help("es", "Programa que se ejecutará cuando la aplicación gane o pierda el foco.")]
    [AddComponentMenu("")]
    public sealed class OnApplicationFocus : ApplicationEventProgram
    {
        private Parameter isFocusedParam;
        
        protected override void OnLoad()
        {
            ApplicationEventController.Init();
        }

        protected override void CacheParameters()
        {
            // SetParameters writes through this field, so it must be cached before the first focus
            // event.
            isFocusedParam = this.GetParameter("IsFocused");
        }

        protected override void RegisterAsListener()
        {
            ApplicationFocusEvent.AddListener(this);
        }

        protected override void UnRegisterAsListener()
        {
            ApplicationFocusEvent.RemoveListener(this);
        }

        protected override void SetParameters(GFEvent e)
        {
            // The as cast is null for other event types, so only ApplicationFocusEvent may reach
            // here.
            var focusEvent = e as ApplicationFocusEvent;
            isFocusedParam.SetValue(focusEvent.isFocused);
        }
    }
}
