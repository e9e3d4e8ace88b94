/*
 * Program run when a UI element in its listening range is clicked. Registration subscribes to
 * ClickEvent through UIEventController components found for the range. For the scene-hierarchy
 * range it also adds a direct listener. Each click's source and position go into the inherited
 * sourceParam and positionParam.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Program to be executed when an UI component is clicked in the listening range.")]
    [Help("es", "Programa que se ejecutará cuando se haga click sobre un componente UI en el rango de escucha.")]
    [AddComponentMenu("")]
    public sealed class OnClick : PointerEventProgram
    {
        /// <summary>
        /// The controllers this program is currently subscribed through, kept so that exactly this
        /// set can be unsubscribed when children change.
        /// </summary>
        private EventController[] _controllers;

        protected override void RegisterAsListener()
        {
            _controllers = RegisterAsListener(typeof(ClickEvent), typeof(UIEventController), UIEventController.AddController);

            if (listeningRange == EventListeningRange.SceneHierarchy)
            {
                ClickEvent.AddListener(this);
            }
        }

        protected override void UnRegisterAsListener()
        {
            // Called whatever the range is, so it also runs when no direct listener was added.
            ClickEvent.RemoveListener(this);
            UnRegisterAsListener(typeof(ClickEvent), typeof(UIEventController));
        }

        protected override void SetParameters(GFEvent e)
        {
            // The as cast is null for non-click events, and the next line would then throw.
            var clickEvent = e as ClickEvent;
            sourceParam.SetValue(clickEvent.source);
            positionParam.SetValue(clickEvent.position);
        }

        void OnTransformChildrenChanged()
        {
            if (listeningRange == EventListeningRange.GameObjectHierarchy)
            {
                // Old subscriptions are dropped before the lookup, so UI controllers no longer
                // under the listening target stop delivering clicks here.
                UnsubscribeFrom(_controllers, typeof(ClickEvent));
                _controllers = EventController.GetControllersInHierarchyOf(typeof(UIEventController), listeningTarget, UIEventController.AddController);
                SubscribeTo(_controllers, typeof(ClickEvent));
            }
        }
    }
}
