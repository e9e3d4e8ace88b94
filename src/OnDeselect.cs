/*
 * Runs a program when a DeselectEvent is fired within its listening range. Registration subscribes
 * to UI event controllers for that range and, for the scene-hierarchy range only, also adds this
 * program as a global listener. SetParameters copies the event source into the Source parameter
 * before the program runs. When the range is a GameObject hierarchy, a change to this object's
 * children rebuilds the controller subscriptions.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace GameFlow
{
	/// <summary>
	/// Just like the execution of the (Program) attached to the (EventTrigger) with its (OnDeselect) event,
	/// this program is executed whenever a (DeselectEvent) is fired in the listening range of this program.
	/// </summary>
	[Help("en","Program to be executed when an UI component in the listening range is deselected.")]
	[Help("es","Programa que se ejecutar\u00e1 cuando un componente UI en el rango de escucha deje de estar seleccionado.")]
	[AddComponentMenu("")]
	public sealed class OnDeselect : EventProgram
	{
		//* Parameters ---------------------------------------------------------------------------------------------------

		private Parameter sourceParam;

		//* Private properties -------------------------------------------------------------------------------------------

		private EventController[] _controllers;

		//* Initialization -----------------------------------------------------------------------------------------------

		protected override void CacheParameters()
		{
			sourceParam = GetParameter("Source");
		}

		//* Controllers --------------------------------------------------------------------------------------------------

		protected override void RegisterAsListener()
		{
			// The returned controllers are kept so that a later hierarchy change can unsubscribe
			// from exactly these before rescanning.
			_controllers = RegisterAsListener(typeof(DeselectEvent),typeof(UIEventController),UIEventController.AddController);
			if(listeningRange==EventListeningRange.SceneHierarchy)
			{
				DeselectEvent.AddListener(this);
			}
		}

		protected override void UnRegisterAsListener()
		{
			DeselectEvent.RemoveListener(this);
			UnRegisterAsListener(typeof(DeselectEvent),typeof(UIEventController));
		}

		//* React to events ----------------------------------------------------------------------------------------------

		protected override void SetParameters(GFEvent e)
		{
			DeselectEvent de = e as DeselectEvent;
			sourceParam.SetValue(de.source);
		}

		private void OnTransformChildrenChanged()
		{
			if(listeningRange==EventListeningRange.GameObjectHierarchy)
			{
				// Unsubscribing before the array is replaced keeps no subscription on a controller
				// that the new scan no longer returns.
				UnsubscribeFrom(_controllers,typeof(DeselectEvent));
				_controllers = EventController.GetControllersInHierarchyOf(typeof(UIEventController),listeningTarget,UIEventController.AddController);
				SubscribeTo(_controllers,typeof(DeselectEvent));
			}
		}
	}
}
