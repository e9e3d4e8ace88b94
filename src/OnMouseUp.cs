using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Just like the execution of the (Program) attached to the (EventTrigger) with its (MouseUp) event,
	/// this program is executed whenever a (MouseUpEvent) is fired in the listening range of this program.
	/// </summary>
	[Help("en","Program to be executed when any mouse button stops being pressed over a Collider in the listening range.")]
	[Help("es","Programa que se ejecutar\u00e1 cuando se deje de pulsar cualquier bot\u00f3n del rat\u00f3n sobre un Collider en el rango de escucha.")]
	[AddComponentMenu("")]
	public sealed class OnMouseUp : MouseEventProgram
	{
		/// <summary>
		/// When set, only mouse-up events flagged as button releases are accepted; when clear, only
		/// those not so flagged.
		/// </summary>
		[LeftToggle]
		public bool onlyAsButton;

		private EventController[] _controllers;

		protected override void RegisterAsListener()
		{
			// Release events come from mouse controllers, added where missing.
			_controllers = RegisterAsListener(typeof(MouseUpEvent),typeof(MouseController),MouseController.AddController);
			if(listeningRange==EventListeningRange.SceneHierarchy)
			{
				MouseUpEvent.AddListener(this);
			}
		}

		/// <summary>
		/// Accepts only when enabled in the editor and the event is a MouseUpEvent whose button
		/// flag equals onlyAsButton exactly; a null or other event is rejected.
		/// </summary>
		protected override bool AcceptEvent(GFEvent e)
		{
			MouseUpEvent mue = e as MouseUpEvent;
			return(enabledInEditor && (mue!=null && mue.asButton==onlyAsButton));
		}

		protected override void UnRegisterAsListener()
		{
			// Leaves the static list and then the controller subscriptions.
			MouseUpEvent.RemoveListener(this);
			UnRegisterAsListener(typeof(MouseUpEvent),typeof(MouseController));
		}

		private void OnTransformChildrenChanged()
		{
			if(listeningRange==EventListeningRange.GameObjectHierarchy)
			{
				// Old controllers are dropped first so removed children stop reporting releases.
				UnsubscribeFrom(_controllers,typeof(MouseUpEvent));
				_controllers = EventController.GetControllersInHierarchyOf(typeof(MouseController),listeningTarget,MouseController.AddController);
				SubscribeTo(_controllers,typeof(MouseUpEvent));
			}
		}
	}
}
