/*
 * Runs this program when a TriggerEnterEvent comes from a TriggerController in the listening
 * range. The base class fills the Source and Other parameters. Registration passes
 * TriggerController.AddController to the base helper and joins the global listeners only for the
 * scene hierarchy. Under the GameObject hierarchy range, a change of children unsubscribes the
 * stored controllers and subscribes to the current ones.
 */
using UnityEngine;

namespace GameFlow
{

//Ejecutar una tarea cuando un Collider en el rango de escucha comience
//a invadir un trigger.
[Help("en", "Program to be executed once a trigger type Collider in the listening range starts being entered.")]
[Help("es", "Programa que se ejecutará cuando un Collider tipo trigger en el rango de escucha comience a ser invadido.")]
[AddComponentMenu("")]
public sealed class OnTriggerEnter : TriggerEventProgram
{

/// <summary>
/// Replaced when children change under the hierarchy range.
/// </summary>
EventController[] _controllers;


protected override void RegisterAsListener()
{
	_controllers = RegisterAsListener(typeof(TriggerEnterEvent), typeof(TriggerController),
	                                  TriggerController.AddController);
	if (listeningRange == EventListeningRange.SceneHierarchy) {
		TriggerEnterEvent.AddListener(this);
	}
}


protected override void UnRegisterAsListener()
{
	TriggerEnterEvent.RemoveListener(this);
	UnRegisterAsListener(typeof(TriggerEnterEvent), typeof(TriggerController));
}


//Comprobar si se reciben eventos gracias a controllers instanciados
void OnTransformChildrenChanged()
{
	if (listeningRange == EventListeningRange.GameObjectHierarchy) {
		UnsubscribeFrom(_controllers, typeof(TriggerEnterEvent));
		_controllers = EventController.GetControllersInHierarchyOf(typeof(TriggerController),
		                               listeningTarget, TriggerController.AddController);
		SubscribeTo(_controllers, typeof(TriggerEnterEvent));
	}
}

}
}
