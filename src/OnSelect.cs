/*
 * Runs this program when a UI component in the listening range is selected, and stores the event
 * source in the Source parameter. Registration takes the UI event controllers found for the range,
 * plus the global SelectEvent listeners for the scene-hierarchy range. A change of children under
 * the hierarchy range swaps the old controller subscriptions for those of the current hierarchy.
 */
using UnityEngine;

namespace GameFlow
{

//Ejecutar una tarea cuando un componente UI en el rango de escucha sea
//seleccionado.

[Help("en", "Program to be executed when an UI component in the listening range is selected.")]
[Help("es", "Programa que se ejecutará cuando un componente UI en el rango de escucha sea seleccionado.")]
[AddComponentMenu("")]
public sealed class OnSelect : EventProgram
{

Parameter sourceParam;
EventController[] _controllers;


protected override void CacheParameters()
{
	sourceParam = GetParameter("Source");
}


protected override void RegisterAsListener()
{
	_controllers = RegisterAsListener(typeof(SelectEvent), typeof(UIEventController),
	                                  UIEventController.AddController);
	if (listeningRange == EventListeningRange.SceneHierarchy) {
		SelectEvent.AddListener(this);
	}
}


protected override void UnRegisterAsListener()
{
	// This global removal runs for every range, while registration adds it only for the scene
	// hierarchy.
	SelectEvent.RemoveListener(this);
	UnRegisterAsListener(typeof(SelectEvent), typeof(UIEventController));
}


protected override void SetParameters(GFEvent e)
{
	var eve = e as SelectEvent;
	sourceParam.SetValue(eve.source);
}


//Comprobar si se reciben eventos gracias a controllers instanciados
void OnTransformChildrenChanged()
{
	if (listeningRange == EventListeningRange.GameObjectHierarchy) {
		UnsubscribeFrom(_controllers, typeof(SelectEvent));
		_controllers = EventController.GetControllersInHierarchyOf(typeof(UIEventController),
		                               listeningTarget, UIEventController.AddController);
		SubscribeTo(_controllers, typeof(SelectEvent));
	}
}

}
}
