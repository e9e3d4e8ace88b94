/*
 * Turns string, integer and float messages into ExternalMessageEvents dispatched to all listeners.
 * Nothing here calls the three private handlers; they are reached by method name through Unity
 * messaging on the control GameObject that Init attaches the component to.
 */
namespace GameFlow
{
    using UnityEngine;

    [AddComponentMenu("")]
    public sealed class ExternalMessageController : EventController
    {
        public static void Init()
        {
            Plugin.controlGameObject.AddComponentOnlyOnce<ExternalMessageController>();
        }
        
        void String(string message)
        {
            var evt = new ExternalMessageEvent(message);
            evt.DispatchToAll();
        }
        
        void Integer(int message)
        {
            var evt = new ExternalMessageEvent(message);
            evt.DispatchToAll();
        }
        
        void Float(float message)
        {
            var evt = new ExternalMessageEvent(message);
            evt.DispatchToAll();
        }
    }
}
