/*
 * Runs this program for each TriggerStayEvent emitted by a TriggerController2D in the listening
 * range. It shares the event type with the 3D stay program, and the controller type separates
 * them. Controllers are subscribed at registration, the global listener is added only for the
 * scene hierarchy, and a child change under the GameObject hierarchy range replaces the
 * subscriptions.
 */
using UnityEngine;

namespace GameFlow
{

//Ejecutar una tarea cada fotograma que un Collider2D en el rango de escucha
//esté invadiendo un trigger.
[Help("en", "Program to be executed every frame while a trigger type Collider 2D in the listening range is invaded.")]
[Help("es", "Programa que se ejecutará cada fotograma mientras un Collider 2D tipo trigger en el rango de escucha esté invadido.")]
[AddComponentMenu("")]
public sealed class OnTriggerStay2D : Trigger2DEventProgram
{

/// <summary>
/// Kept so a child change can unsubscribe before fetching anew.
/// </summary>
EventController[] _controllers;


protected override void RegisterAsListener()
{
	_controllers = RegisterAsListener(typeof(TriggerStayEvent), typeof(TriggerController2D),
	                                  TriggerController2D.AddController);
	if (listeningRange == EventListeningRange.SceneHierarchy) {
		TriggerStayEvent.AddListener(this);
	}
}


protected override void UnRegisterAsListener()
{
	TriggerStayEvent.RemoveListener(this);
	UnRegisterAsListener(typeof(TriggerStayEvent), typeof(TriggerController2D));
}


//Comprobar si se reciben eventos gracias a controllers instanciados
void OnTransformChildrenChanged()
{
	if (listeningRange == EventListeningRange.GameObjectHierarchy) {
		UnsubscribeFrom(_controllers, typeof(TriggerStayEvent));
		_controllers = EventController.GetControllersInHierarchyOf(typeof(TriggerController2D),
		                               listeningTarget, TriggerController2D.AddController);
		SubscribeTo(_controllers, typeof(TriggerStayEvent));
	}
}

}
}
