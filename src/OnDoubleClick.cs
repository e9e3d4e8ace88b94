using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace GameFlow
{
	/// <summary>
	/// Just like the execution of the (Program) attached to the (EventTrigger) with its (PointerClick) event,
	/// this program is executed whenever a (DoubleClickEvent) is fired in the listening range of this program.
	/// </summary>
	[Help("en","Program to be executed when an UI component is double clicked in the listening range.")]
	[Help("es","Programa que se ejecutar\u00e1 cuando se haga doble click sobre un componente UI en el rango de escucha.")]
	[AddComponentMenu("")]
	public sealed class OnDoubleClick : PointerEventProgram
	{
		//* Private properties -------------------------------------------------------------------------------------------

		private static Type _eventType = typeof(DoubleClickEvent);
		/// <summary>
		/// Event and controller types are held once in static fields and shared by registration,
		/// removal and rebuild.
		/// </summary>
		private static Type _controllerType = typeof(UIEventController);

		private EventController[] _controllers;

		//* Controllers --------------------------------------------------------------------------------------------------

		protected override void RegisterAsListener()
		{
			// Double clicks are reported by UI event controllers, so these are found or added
			// across the listening range.
			_controllers = RegisterAsListener(_eventType,_controllerType,UIEventController.AddController);
			// Scene range also joins the static DoubleClickEvent list.
			if(listeningRange==EventListeningRange.SceneHierarchy)
			{
				DoubleClickEvent.AddListener(this);
			}
		}

		protected override void UnRegisterAsListener()
		{
			// Leaves the static list and then every controller subscription for double clicks.
			DoubleClickEvent.RemoveListener(this);
			UnRegisterAsListener(_eventType,_controllerType);
		}

		//* React to events ----------------------------------------------------------------------------------------------

		protected override void SetParameters(GFEvent e)
		{
			// Assumes a DoubleClickEvent; any other type leaves pce null and throws on the next
			// line.
			DoubleClickEvent pce = e as DoubleClickEvent;
			sourceParam.SetValue(pce.source);
			positionParam.SetValue(pce.position);
		}

		private void OnTransformChildrenChanged()
		{
			if(listeningRange==EventListeningRange.GameObjectHierarchy)
			{
				// Unsubscribing before refetching keeps controllers outside the new hierarchy from
				// still firing this program.
				UnsubscribeFrom(_controllers,_eventType);
				_controllers = EventController.GetControllersInHierarchyOf(_controllerType,listeningTarget,UIEventController.AddController);
				SubscribeTo(_controllers,_eventType);
			}
		}
	}
}
