using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Just like the execution of the (Program) attached to the (EventTrigger) with its (MouseOver) event,
	/// this program is executed whenever a (MouseOverEvent) is fired in the listening range of this program.
	/// </summary>
	[Help("en","Program to be executed when the mouse is moved over a Collider in the listening range.")]
	[Help("es","Programa que se ejecutar\u00e1 cuando se mueva el rat\u00f3n sobre un Collider en el rango de escucha.")]
	[AddComponentMenu("")]
	public sealed class OnMouseOver : MouseEventProgram
	{
		/// <summary>
		/// Controllers currently subscribed for mouse-over in the listening range.
		/// </summary>
		private EventController[] _controllers;

		protected override void RegisterAsListener()
		{
			// Over events come from mouse controllers, added where missing.
			_controllers = RegisterAsListener(typeof(MouseOverEvent),typeof(MouseController),MouseController.AddController);
			// Scene range also joins the static MouseOverEvent list.
			if(listeningRange==EventListeningRange.SceneHierarchy)
			{
				MouseOverEvent.AddListener(this);
			}
		}

		protected override void UnRegisterAsListener()
		{
			// Leaves the static list and then the controller subscriptions.
			MouseOverEvent.RemoveListener(this);
			UnRegisterAsListener(typeof(MouseOverEvent),typeof(MouseController));
		}

		private void OnTransformChildrenChanged()
		{
			// Only the hierarchy range rebuilds its controllers when children change.
			if(listeningRange==EventListeningRange.GameObjectHierarchy)
			{
				// Old controllers are dropped first so removed children stop reporting.
				UnsubscribeFrom(_controllers,typeof(MouseOverEvent));
				_controllers = EventController.GetControllersInHierarchyOf(typeof(MouseController),listeningTarget,MouseController.AddController);
				SubscribeTo(_controllers,typeof(MouseOverEvent));
			}
		}
	}
}
