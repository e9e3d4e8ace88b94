using UnityEngine;
using UnityEngine.EventSystems;

namespace GameFlow
{
	/// <summary>
	/// Just like the execution of the (Program) attached to the (EventTrigger) with its (PointerDown) event,
	/// this program is executed whenever a (PointerDownEvent) is fired in the listening range of this program.
	/// </summary>
	[Help("en","Program to be executed when the pointer is down in the area of an UI component in the listening range.")]
	[Help("es","Programa que se ejecutar\u00e1 cuando el puntero est\u00e9 presionado en el \u00e1rea de un componente UI en el rango de escucha.")]
	[AddComponentMenu("")]
	public sealed class OnPointerDown : PointerEventProgram
	{
		/// <summary>
		/// Controllers currently subscribed for pointer-down in the listening range.
		/// </summary>
		private EventController[] _controllers;

		protected override void RegisterAsListener()
		{
			// Pointer events come from UI event controllers, added where missing.
			_controllers = RegisterAsListener(typeof(PointerDownEvent),typeof(UIEventController),UIEventController.AddController);
			// Scene range also joins the static PointerDownEvent list.
			if(listeningRange==EventListeningRange.SceneHierarchy)
			{
				PointerDownEvent.AddListener(this);
			}
		}

		protected override void UnRegisterAsListener()
		{
			// Leaves the static list and then the controller subscriptions.
			PointerDownEvent.RemoveListener(this);
			UnRegisterAsListener(typeof(PointerDownEvent),typeof(UIEventController));
		}

		protected override void SetParameters(GFEvent e)
		{
			// Assumes a PointerDownEvent; any other type leaves pde null and throws on the next
			// line.
			PointerDownEvent pde = e as PointerDownEvent;
			sourceParam.SetValue(pde.source);
			positionParam.SetValue(pde.position);
		}

		private void OnTransformChildrenChanged()
		{
			// Only the hierarchy range rebuilds its controllers when children change.
			if(listeningRange==EventListeningRange.GameObjectHierarchy)
			{
				// Old controllers are dropped first so removed children stop reporting.
				UnsubscribeFrom(_controllers,typeof(PointerDownEvent));
				_controllers = EventController.GetControllersInHierarchyOf(typeof(UIEventController),listeningTarget,UIEventController.AddController);
				SubscribeTo(_controllers,typeof(PointerDownEvent));
			}
		}
	}
}
