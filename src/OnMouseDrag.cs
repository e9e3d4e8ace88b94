/*
 * Runs a program when the mouse is dragged over a Collider in its listening range. It adds a Delta
 * parameter, taken from the drag event, to those of the mouse event program. It registers with
 * controllers and rescans the hierarchy in the same way as the other listeners.
 */
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Just like the execution of the (Program) attached to the (EventTrigger) with its (MouseDrag) event,
	/// this program is executed whenever a (MouseDragEvent) is fired in the listening range of this program.
	/// </summary>
	[Help("en","Program to be executed when the mouse is dragged over a Collider in the listening range.")]
	[Help("es","Programa que se ejecutar\u00e1 cuando se arrastre el rat\u00f3n sobre un Collider en el rango de escucha.")]
	[AddComponentMenu("")]
	public sealed class OnMouseDrag : MouseEventProgram
	{
		//* Parameters ---------------------------------------------------------------------------------------------------

		private Parameter deltaParam;

		private EventController[] _controllers;

		protected override void CacheParameters()
		{
			// The base call keeps the inherited parameter caching; this override only adds Delta.
			base.CacheParameters();
			deltaParam = GetParameter("Delta");
		}

		//* Controllers --------------------------------------------------------------------------------------------------

		protected override void RegisterAsListener()
		{
			_controllers = RegisterAsListener(typeof(MouseDragEvent),typeof(MouseController),MouseController.AddController);
			if(listeningRange==EventListeningRange.SceneHierarchy)
			{
				MouseDragEvent.AddListener(this);
			}
		}

		protected override void SetParameters(GFEvent e)
		{
			// The inherited parameters are set first, then the drag delta is written to Delta.
			base.SetParameters(e);
			MouseDragEvent mde = e as MouseDragEvent;
			deltaParam.SetValue(mde.delta);
		}

		protected override void UnRegisterAsListener()
		{
			MouseDragEvent.RemoveListener(this);
			UnRegisterAsListener(typeof(MouseDragEvent),typeof(MouseController));
		}

		private void OnTransformChildrenChanged()
		{
			if(listeningRange==EventListeningRange.GameObjectHierarchy)
			{
				// Drops the previous subscriptions before the rescan replaces the controller
				// array, so none are left on controllers missing from the new array.
				UnsubscribeFrom(_controllers,typeof(MouseDragEvent));
				_controllers = EventController.GetControllersInHierarchyOf(typeof(MouseController),listeningTarget,MouseController.AddController);
				SubscribeTo(_controllers,typeof(MouseDragEvent));
			}
		}
	}
}
