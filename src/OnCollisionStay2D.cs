/*
 * Program run while a 2D collider in its listening range keeps touching another. It uses the same
 * CollisionStayEvent type as the 3D program but subscribes through CollisionController2D
 * components. It adds a direct listener for the scene-hierarchy range, and Collision2DEventProgram
 * fills the parameters.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Program to be executed while a Collider 2D in the listening range is colliding with another one.")]
    [Help("es", "Programa que se ejecutará mientras un Collider 2D en el rango de escucha este colisionando con otro.")]
    [AddComponentMenu("")]
    public sealed class OnCollisionStay2D : Collision2DEventProgram
    {
        /// <summary>
        /// The controllers currently subscribed through, kept so that exactly this set can be
        /// unsubscribed later.
        /// </summary>
        private EventController[] _controllers;

        protected override void RegisterAsListener()
        {
            _controllers = RegisterAsListener(typeof(CollisionStayEvent), typeof(CollisionController2D), CollisionController2D.AddController);

            if (listeningRange == EventListeningRange.SceneHierarchy)
            {
                CollisionStayEvent.AddListener(this);
            }
        }

        protected override void UnRegisterAsListener()
        {
            // Called whatever the range is, so it also runs when no direct listener was added.
            CollisionStayEvent.RemoveListener(this);
            UnRegisterAsListener(typeof(CollisionStayEvent), typeof(CollisionController2D));
        }

        void OnTransformChildrenChanged()
        {
            if (listeningRange == EventListeningRange.GameObjectHierarchy)
            {
                // Old subscriptions are dropped before the lookup, so 2D controllers no longer
                // under the listening target stop delivering events.
                UnsubscribeFrom(_controllers, typeof(CollisionStayEvent));
                _controllers = EventController.GetControllersInHierarchyOf(typeof(CollisionController2D), listeningTarget, CollisionController2D.AddController);
                SubscribeTo(_controllers, typeof(CollisionStayEvent));
            }
        }
    }
}
