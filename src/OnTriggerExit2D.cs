/*
 * Runs this program when a TriggerExitEvent comes from a TriggerController2D in the listening
 * range. The event type is shared with the 3D exit program; only the controller type differs.
 * Controllers found for the range are subscribed at registration, the global listener is added
 * just for the scene hierarchy, and child changes under the GameObject hierarchy range resubscribe
 * to the current controllers.
 */
using UnityEngine;

namespace GameFlow
{

//Ejecutar una tarea cuando un Collider2D en el rango de escucha deje de
//invadir un trigger.
[Help("en", "Program to be executed once a trigger type Collider 2D in the listening range stops being entered.")]
[Help("es", "Programa que se ejecutará cuando un Collider 2D tipo trigger en el rango de escucha deje de ser invadido.")]
[AddComponentMenu("")]
public sealed class OnTriggerExit2D : Trigger2DEventProgram
{

/// <summary>
/// Refreshed on each child change under the hierarchy range.
/// </summary>
EventController[] _controllers;


protected override void RegisterAsListener()
{
	_controllers = RegisterAsListener(typeof(TriggerExitEvent), typeof(TriggerController2D),
	                                  TriggerController2D.AddController);
	if (listeningRange == EventListeningRange.SceneHierarchy) {
		TriggerExitEvent.AddListener(this);
	}
}


protected override void UnRegisterAsListener()
{
	TriggerExitEvent.RemoveListener(this);
	UnRegisterAsListener(typeof(TriggerExitEvent), typeof(TriggerController2D));
}


//Comprobar si se reciben eventos gracias a controllers instanciados
void OnTransformChildrenChanged()
{
	if (listeningRange == EventListeningRange.GameObjectHierarchy) {
		UnsubscribeFrom(_controllers, typeof(TriggerExitEvent));
		_controllers = EventController.GetControllersInHierarchyOf(typeof(TriggerController2D),
		                               listeningTarget, TriggerController2D.AddController);
		SubscribeTo(_controllers, typeof(TriggerExitEvent));
	}
}

}
}
