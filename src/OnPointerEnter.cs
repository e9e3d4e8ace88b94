using UnityEngine;
using UnityEngine.EventSystems;

namespace GameFlow
{
	/// <summary>
	/// Just like the execution of the (Program) attached to the (EventTrigger) with its (PointerEnter) event,
	/// this program is executed whenever a (PointerEnterEvent) is fired in the listening range of this program.
	/// </summary>
	[Help("en","Program to be executed when the pointer enters the area of an UI component in the listening range.")]
	[Help("es","Programa que se ejecutar\u00e1 cuando el puntero entre en el \u00e1rea de un componente UI en el rango de escucha.")]
	[AddComponentMenu("")]
	public sealed class OnPointerEnter : PointerEventProgram
	{
		/// <summary>
		/// Controllers currently subscribed for pointer-enter in the listening range.
		/// </summary>
		private EventController[] _controllers;

		protected override void RegisterAsListener()
		{
			// Pointer events come from UI event controllers, added where missing.
			_controllers = RegisterAsListener(typeof(PointerEnterEvent),typeof(UIEventController),UIEventController.AddController);
			// Scene range also joins the static PointerEnterEvent list.
			if(listeningRange==EventListeningRange.SceneHierarchy)
			{
				PointerEnterEvent.AddListener(this);
			}
		}

		protected override void UnRegisterAsListener()
		{
			// Leaves the static list and then the controller subscriptions.
			PointerEnterEvent.RemoveListener(this);
			UnRegisterAsListener(typeof(PointerEnterEvent),typeof(UIEventController));
		}

		protected override void SetParameters(GFEvent e)
		{
			// Assumes a PointerEnterEvent; any other type leaves pee null and throws on the next
			// line.
			PointerEnterEvent pee = e as PointerEnterEvent;
			sourceParam.SetValue(pee.source);
			positionParam.SetValue(pee.position);
		}

		private void OnTransformChildrenChanged()
		{
			// Only the hierarchy range rebuilds its controllers when children change.
			if(listeningRange==EventListeningRange.GameObjectHierarchy)
			{
				// Old controllers are dropped first so removed children stop reporting.
				UnsubscribeFrom(_controllers,typeof(PointerEnterEvent));
				_controllers = EventController.GetControllersInHierarchyOf(typeof(UIEventController),listeningTarget,UIEventController.AddController);
				SubscribeTo(_controllers,typeof(PointerEnterEvent));
			}
		}
	}
}
