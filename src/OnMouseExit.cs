using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Just like the execution of the (Program) attached to the (EventTrigger) with its (MouseExit) event,
	/// this program is executed whenever a (MouseExitEvent) is fired in the listening range of this program.
	/// </summary>
	[Help("en","Program to be executed when the mouse pointer exits the area of a Collider in the listerning range.")]
	[Help("es","Programa que se ejecutar\u00e1 cuando el puntero del rat\u00f3n salga del \u00e1rea de un Collider en el rango de escucha.")]
	[AddComponentMenu("")]
	public sealed class OnMouseExit : MouseEventProgram
	{
		/// <summary>
		/// Controllers currently subscribed for mouse-exit in the listening range.
		/// </summary>
		private EventController[] _controllers;

		public OnMouseExit()
		{}

		protected override void RegisterAsListener()
		{
			// Exit events come from mouse controllers, added where missing.
			_controllers = RegisterAsListener(typeof(MouseExitEvent),typeof(MouseController),MouseController.AddController);
			// Scene range also joins the static MouseExitEvent list.
			if(listeningRange==EventListeningRange.SceneHierarchy)
			{
				MouseExitEvent.AddListener(this);
			}
		}

		protected override void UnRegisterAsListener()
		{
			// Leaves the static list and then the controller subscriptions.
			MouseExitEvent.RemoveListener(this);
			UnRegisterAsListener(typeof(MouseExitEvent),typeof(MouseController));
		}

		private void OnTransformChildrenChanged()
		{
			// Only the hierarchy range rebuilds its controllers when children change.
			if(listeningRange==EventListeningRange.GameObjectHierarchy)
			{
				// Old controllers are dropped first so removed children stop reporting.
				UnsubscribeFrom(_controllers,typeof(MouseExitEvent));
				_controllers = EventController.GetControllersInHierarchyOf(typeof(MouseController),listeningTarget,MouseController.AddController);
				SubscribeTo(_controllers,typeof(MouseExitEvent));
			}
		}
	}
}
