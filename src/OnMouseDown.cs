using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Just like the execution of the (Program) attached to the (EventTrigger) with its (MouseDown) event,
	/// this program is executed whenever a (MouseDownEvent) is fired in the listening range of this program.
	/// </summary>
	[Help("en","Program to be executed when any mouse button is pressed over a Collider in the listening range.")]
	[Help("es","Programa que se ejecutar\u00e1 cuando se pulse cualquier bot\u00f3n del rat\u00f3n sobre un Collider en el rango de escucha.")]
	[AddComponentMenu("")]
	public sealed class OnMouseDown : MouseEventProgram
	{
		/// <summary>
		/// Controllers currently subscribed for mouse-down in the listening range.
		/// </summary>
		private EventController[] _controllers;

		protected override void RegisterAsListener()
		{
			// Mouse events come from mouse controllers, added where missing through
			// MouseController.AddController.
			_controllers = RegisterAsListener(typeof(MouseDownEvent),typeof(MouseController),MouseController.AddController);
			// Scene range also joins the static MouseDownEvent list.
			if(listeningRange==EventListeningRange.SceneHierarchy)
			{
				MouseDownEvent.AddListener(this);
			}
		}

		protected override void UnRegisterAsListener()
		{
			// Leaves the static list and then the controller subscriptions.
			MouseDownEvent.RemoveListener(this);
			UnRegisterAsListener(typeof(MouseDownEvent),typeof(MouseController));
		}

		private void OnTransformChildrenChanged()
		{
			// Only the hierarchy range rebuilds its controllers when children change.
			if(listeningRange==EventListeningRange.GameObjectHierarchy)
			{
				// Old controllers are dropped first so removed children no longer trigger this
				// program.
				UnsubscribeFrom(_controllers,typeof(MouseDownEvent));
				_controllers = EventController.GetControllersInHierarchyOf(typeof(MouseController),listeningTarget,MouseController.AddController);
				SubscribeTo(_controllers,typeof(MouseDownEvent));
			}
		}
	}
}
