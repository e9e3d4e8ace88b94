using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Just like the execution of the (Program) attached to the (EventTrigger) with its (MouseEnter) event,
	/// this program is executed whenever a (MouseEnterEvent) is fired in the listening range of this program.
	/// </summary>
	[Help("en","Program to be executed when the mouse pointer enters the area of a Collider in the listerning range.")]
	[Help("es","Programa que se ejecutar\u00e1 cuando el puntero del rat\u00f3n entre en el \u00e1rea de un Collider en el rango de escucha.")]
	[AddComponentMenu("")]
	public sealed class OnMouseEnter : MouseEventProgram
	{
		/// <summary>
		/// Controllers currently subscribed for mouse-enter in the listening range.
		/// </summary>
		private EventController[] _controllers;

		protected override void RegisterAsListener()
		{
			// Enter events come from mouse controllers, added where missing.
			_controllers = RegisterAsListener(typeof(MouseEnterEvent),typeof(MouseController),MouseController.AddController);
			// Scene range also joins the static MouseEnterEvent list.
			if(listeningRange==EventListeningRange.SceneHierarchy)
			{
				MouseEnterEvent.AddListener(this);
			}
		}

		protected override void UnRegisterAsListener()
		{
			// Leaves the static list and then the controller subscriptions.
			MouseEnterEvent.RemoveListener(this);
			UnRegisterAsListener(typeof(MouseEnterEvent),typeof(MouseController));
		}

		private void OnTransformChildrenChanged()
		{
			// Only the hierarchy range rebuilds its controllers when children change.
			if(listeningRange==EventListeningRange.GameObjectHierarchy)
			{
				// Old controllers are dropped first so removed children stop reporting.
				UnsubscribeFrom(_controllers,typeof(MouseEnterEvent));
				_controllers = EventController.GetControllersInHierarchyOf(typeof(MouseController),listeningTarget,MouseController.AddController);
				SubscribeTo(_controllers,typeof(MouseEnterEvent));
			}
		}
	}
}
