/*
 * Relays application focus, pause and quit callbacks as globally dispatched events, and derives a
 * one-time init event from the first unpause callback. Init attaches the component to the shared
 * control GameObject. The static _initialized flag closes the init path for every instance once it
 * is set, and nothing here clears it. Every event goes only through DispatchToAll; there are no
 * per-object listener lists here.
 */
namespace GameFlow
{
    using UnityEngine;

    [Help("en", "Controls the application events.")]
    [Help("es", "Controla los eventos de aplicación.")]
    [DisallowMultipleComponent, AddComponentMenu("")]
    public sealed class ApplicationEventController : EventController
    {
        static bool _initialized;

        [SerializeField] bool _applicationInitEnabled = true;
        [SerializeField] bool _applicationFocusEnabled = true;
        [SerializeField] bool _applicationPauseEnabled = true;
        [SerializeField] bool _applicationQuitEnabled = true;

        public static void Init()
        {
            Plugin.controlGameObject.AddComponentOnlyOnce<ApplicationEventController>();
        }

        void Awake()
        {
            // Stays enabled only if it was enabled and any lifecycle event is wanted.
            enabled = enabled && (_applicationInitEnabled || _applicationFocusEnabled ||
                      _applicationPauseEnabled || _applicationQuitEnabled);
        }

        void OnApplicationFocus(bool focusStatus)
        {
            if (enabled && _applicationFocusEnabled)
            {
                var evt = new ApplicationFocusEvent(focusStatus);
                evt.DispatchToAll();
            }
        }
        
        void OnApplicationPause(bool pauseStatus)
        {
            if (enabled)
            {
                // The first unpause callback is consumed as init and produces no pause event.
                // Example: callbacks false, true, false give init, pause(true), pause(false).
                if (pauseStatus == false && _initialized == false)
                {
                    // Depends on the init flag: with init events disabled, the init event never
                    // fires.
                    if (_applicationInitEnabled)
                        FireApplicationInit();
                    else
                        _initialized = true;
                }
                else if (_applicationPauseEnabled)
                {
                    var evt = new ApplicationPauseEvent(pauseStatus);
                    evt.DispatchToAll();
                }
            }
        }
        
        void OnApplicationQuit()
        {
            if (enabled && _applicationQuitEnabled)
            {
                var evt = new ApplicationQuitEvent();
                evt.DispatchToAll();
            }
        }

        void FireApplicationInit()
        {
            // The flag is set before dispatch, so a pause callback raised during dispatch takes
            // the pause branch instead of firing init again.
            _initialized = true;
            var evt = new ApplicationInitEvent();
            evt.DispatchToAll();
        }
    }
}
