/*
 * Program run when the application pauses or resumes. Loading initializes
 * ApplicationEventController. Registration subscribes straight to ApplicationPauseEvent, with no
 * listening range or controllers. Each event's isPaused flag is written to the cached IsPaused
 * parameter.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Program to be executed when the application pauses or resumes from pause.")]
    [Help("es", "Programa que se ejecutará cuando la aplicación entre o salga en pausa.")]
    [AddComponentMenu("")]
    public sealed class OnApplicationPause : ApplicationEventProgram
    {
        private Parameter isPausedParam;

        protected override void OnLoad()
        {
            ApplicationEventController.Init();
        }

        protected override void CacheParameters()
        {
            // SetParameters writes through this field, so it must be cached before the first pause
            // event.
            isPausedParam = this.GetParameter("IsPaused");
        }
        
        protected override void RegisterAsListener()
        {
            ApplicationPauseEvent.AddListener(this);
        }

        protected override void UnRegisterAsListener()
        {
            ApplicationPauseEvent.RemoveListener(this);
        }

        protected override void SetParameters(GFEvent e)
        {
            // The as cast is null for other event types, so only ApplicationPauseEvent may reach
            // here.
            var pauseEvent = e as ApplicationPauseEvent;
            isPausedParam.SetValue(pauseEvent.isPaused);
        }
    }
}
