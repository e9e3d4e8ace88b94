/*
 * Runs this program when a TriggerExitEvent comes from a TriggerController in the listening range.
 * Source and Other are set by the base class. Registration subscribes to the controllers found for
 * the range, and also to the global listeners when the range is the scene hierarchy. A change of
 * children under the GameObject hierarchy range unsubscribes the old controllers and subscribes to
 * the ones now present.
 */
using UnityEngine;

namespace GameFlow
{

//Ejecutar una tarea cuando un Collider en el rango de escucha deje de
//invadir un trigger.
[Help("en", "Program to be executed once a trigger type Collider in the listening range stops being entered.")]
[Help("es", "Programa que se ejecutará cuando un Collider tipo trigger en el rango de escucha deje de ser invadido.")]
[AddComponentMenu("")]
public sealed class OnTriggerExit : TriggerEventProgram
{

EventController[] _controllers;


protected override void RegisterAsListener()
{
	_controllers = RegisterAsListener(typeof(TriggerExitEvent), typeof(TriggerController),
	                                  TriggerController.AddController);
	if (listeningRange == EventListeningRange.SceneHierarchy) {
		TriggerExitEvent.AddListener(this);
	}
}


protected override void UnRegisterAsListener()
{
	// Removed for every range, matching only the scene-hierarchy registration.
	TriggerExitEvent.RemoveListener(this);
	UnRegisterAsListener(typeof(TriggerExitEvent), typeof(TriggerController));
}


//Comprobar si se reciben eventos gracias a controllers instanciados
void OnTransformChildrenChanged()
{
	if (listeningRange == EventListeningRange.GameObjectHierarchy) {
		UnsubscribeFrom(_controllers, typeof(TriggerExitEvent));
		_controllers = EventController.GetControllersInHierarchyOf(typeof(TriggerController),
		                               listeningTarget, TriggerController.AddController);
		SubscribeTo(_controllers, typeof(TriggerExitEvent));
	}
}

}
}
