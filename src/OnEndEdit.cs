/*
 * Runs a program when the editing of a UI component in its listening range ends, passing the
 * event's source and value into the Source and Value parameters. It registers through UI event
 * controllers, adds a global listener only for the scene-hierarchy range, and rescans the
 * controllers under the listening target when this object's children change.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace GameFlow
{
	/// <summary>
	/// Just like the execution of the (Program) attached to the (EventTrigger) with its (EndEdit) event,
	/// this program is executed whenever an (EndEditEvent) is fired in the listening range of this program.
	/// </summary>
	[Help("en","Program to be executed when the editing of a UI component in the listening range ends.")]
	[Help("es","Programa que se ejecutar\u00e1 cuando la edici\u00f3n de un componente UI en el rango de escucha concluya.")]
	[AddComponentMenu("")]
	public sealed class OnEndEdit : EventProgram
	{
		//* Parameters ---------------------------------------------------------------------------------------------------

		private Parameter sourceParam;
		private Parameter valueParam;

		/// <summary>
		/// Holds the controllers subscribed at registration; it is replaced whenever the children
		/// change under the GameObject-hierarchy range.
		/// </summary>
		private EventController[] _controllers;

		protected override void CacheParameters()
		{
			sourceParam = GetParameter("Source");
			valueParam = GetParameter("Value");
		}

		//* Controllers --------------------------------------------------------------------------------------------------

		protected override void RegisterAsListener()
		{
			_controllers = RegisterAsListener(typeof(EndEditEvent),typeof(UIEventController),UIEventController.AddController);
			// Only the scene-hierarchy range also listens globally, while UnRegisterAsListener
			// removes the global listener in every case.
			if(listeningRange==EventListeningRange.SceneHierarchy)
			{
				EndEditEvent.AddListener(this);
			}
		}

		protected override void UnRegisterAsListener()
		{
			EndEditEvent.RemoveListener(this);
			UnRegisterAsListener(typeof(EndEditEvent),typeof(UIEventController));
		}

		//* React to events ----------------------------------------------------------------------------------------------

		protected override void SetParameters(GFEvent e)
		{
			EndEditEvent de = e as EndEditEvent;
			sourceParam.SetValue(de.source);
			valueParam.SetValue(de.value);
		}

		private void OnTransformChildrenChanged()
		{
			if(listeningRange==EventListeningRange.GameObjectHierarchy)
			{
				UnsubscribeFrom(_controllers,typeof(EndEditEvent));
				// Subscribes anew to the controllers found under the listening target after each
				// change.
				_controllers = EventController.GetControllersInHierarchyOf(typeof(UIEventController),listeningTarget,UIEventController.AddController);
				SubscribeTo(_controllers,typeof(EndEditEvent));
			}
		}
	}
}
