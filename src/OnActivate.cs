/*
 * Program run when a GameObject in its listening range is activated. Loading registers it through
 * ActivationController components found for the range. For the scene-hierarchy range it also
 * listens to ActivationEvent directly. Each event's source goes into the Source parameter cached
 * by ActivationEventProgram. For the GameObject-hierarchy range, a change to the transform's
 * children triggers a fresh subscription.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Program to be executed when a GameObject in the listening range gets activated.")]
    [Help("es", "Programa que se ejecutará cuando un GameObject en el rango de escucha sea activado.")]
    [AddComponentMenu("")]
    public sealed class OnActivate : ActivationEventProgram
    {
        /// <summary>
        /// The controllers this program is currently subscribed through, kept so that exactly this
        /// set can be unsubscribed later.
        /// </summary>
        private EventController[] _controllers;

        protected override void OnLoad()
        {
            RegisterAsListener();
        }

        protected override void RegisterAsListener()
        {
            _controllers = RegisterAsListener(typeof(ActivationEvent), typeof(ActivationController), ActivationController.AddController);

            if (listeningRange == EventListeningRange.SceneHierarchy)
            {
                ActivationEvent.AddListener(this);
            }
        }

        protected override void SetParameters(GFEvent e)
        {
            var activationEvent = e as ActivationEvent;
            sourceParam.SetValue(activationEvent.source);
        }

        protected override void UnRegisterAsListener()
        {
            // Called whatever the range is, so it also runs when no direct listener was added.
            ActivationEvent.RemoveListener(this);
            UnRegisterAsListener(typeof(ActivationEvent), typeof(ActivationController));
        }

        void OnTransformChildrenChanged()
        {
            if (listeningRange == EventListeningRange.GameObjectHierarchy)
            {
                // Old subscriptions are dropped before the lookup, so controllers no longer under
                // the listening target stop delivering events here.
                UnsubscribeFrom(_controllers, typeof(ActivationEvent));
                // Looks up the controllers again with the same type and AddController callback
                // used at registration.
                _controllers = EventController.GetControllersInHierarchyOf(typeof(ActivationController), listeningTarget, ActivationController.AddController);
                SubscribeTo(_controllers, typeof(ActivationEvent));
            }
        }
    }
}
