namespace GameFlow
{
	/// <summary>
	/// Just like the execution of the (Program) attached to the (EventTrigger) with its (OnDeactivate) event,
	/// this program is executed whenever a (DeactivationEvent) is fired in the listening range of this program.
	/// </summary>
	[Help("en","Program to be executed when a GameObject in the listening range gets deactivated.")]
	[Help("es","Programa que se ejecutar\u00e1 cuando un GameObject en el rango de escucha sea desactivado.")]
	[UnityEngine.AddComponentMenu("")]
	public sealed class OnDeactivate : ActivationEventProgram
	{
		private EventController[] _controllers;

		protected override void RegisterAsListener()
		{
			// Keeps the controllers returned for the listening range so a later hierarchy change
			// can unsubscribe exactly these before resubscribing.
			_controllers = RegisterAsListener(typeof(DeactivationEvent),typeof(ActivationController),ActivationController.AddController);
			// Scene-wide listening also goes through the static DeactivationEvent list, since
			// per-object controllers alone only cover the chosen hierarchy.
			if(listeningRange==EventListeningRange.SceneHierarchy)
			{
				DeactivationEvent.AddListener(this);
			}
		}

		protected override void SetParameters(GFEvent e)
		{
			DeactivationEvent de = e as DeactivationEvent;
			sourceParam.SetValue(de.source);
		}

		protected override void UnRegisterAsListener()
		{
			// Removal from the static list runs for every range; it happens even when the program
			// was never added.
			DeactivationEvent.RemoveListener(this);
			UnRegisterAsListener(typeof(DeactivationEvent),typeof(ActivationController));
		}

		private void OnTransformChildrenChanged()
		{
			// Only a hierarchy-wide range depends on the children, so other ranges keep their
			// controllers when children change.
			if(listeningRange==EventListeningRange.GameObjectHierarchy)
			{
				// Unsubscribe from the old set before replacing it, or removed children would keep
				// notifying this program.
				UnsubscribeFrom(_controllers,typeof(DeactivationEvent));
				_controllers = EventController.GetControllersInHierarchyOf(typeof(ActivationController),listeningTarget,ActivationController.AddController);
				SubscribeTo(_controllers,typeof(DeactivationEvent));
			}
		}
	}
}
