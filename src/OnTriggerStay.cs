/*
 * Runs this program for each TriggerStayEvent that a TriggerController in the listening range
 * emits, with Source and Other filled by the base class. Registration subscribes to the
 * controllers found for the range and, for the scene hierarchy only, to the global listeners.
 * Under the GameObject hierarchy range, changed children cause the stored controllers to be
 * unsubscribed and the current ones subscribed.
 */
using UnityEngine;

namespace GameFlow
{

//Ejecutar una tarea cada fotograma que un Collider en el rango de escucha
//esté invadiendo un trigger.
[Help("en", "Program to be executed every frame while a trigger type Collider in the listening range is invaded.")]
[Help("es", "Programa que se ejecutará cada fotograma mientras un Collider tipo trigger en el rango de escucha esté invadido.")]
[AddComponentMenu("")]
public sealed class OnTriggerStay : TriggerEventProgram
{

/// <summary>
/// Kept so the hierarchy case can unsubscribe before rebuilding.
/// </summary>
EventController[] _controllers;


protected override void RegisterAsListener()
{
	_controllers = RegisterAsListener(typeof(TriggerStayEvent), typeof(TriggerController),
	                                  TriggerController.AddController);
	if (listeningRange == EventListeningRange.SceneHierarchy) {
		TriggerStayEvent.AddListener(this);
	}
}


protected override void UnRegisterAsListener()
{
	TriggerStayEvent.RemoveListener(this);
	UnRegisterAsListener(typeof(TriggerStayEvent), typeof(TriggerController));
}


//Comprobar si se reciben eventos gracias a controllers instanciados
void OnTransformChildrenChanged()
{
	if (listeningRange == EventListeningRange.GameObjectHierarchy) {
		UnsubscribeFrom(_controllers, typeof(TriggerStayEvent));
		_controllers = EventController.GetControllersInHierarchyOf(typeof(TriggerController),
		                               listeningTarget, TriggerController.AddController);
		SubscribeTo(_controllers, typeof(TriggerStayEvent));
	}
}

}
}
