/*
 * Runs this program when the value of a UI component in the listening range changes, and stores
 * the source and the new value in its parameters. Subscriptions come from the UI event controllers
 * found for the range, plus the global ValueChangeEvent listeners for the scene hierarchy. They
 * are rebuilt when the hierarchy's children change.
 */
using UnityEngine;

namespace GameFlow
{

//Ejecutar una tarea cuando el valor de un componente UI en el rango de escucha
//sea modificado.

[Help("en", "Program that will be executed when the value of a UI component in the listening range is modified.")]
[Help("es", "Programa que se ejecutará cuando el valor de un componente UI en el rango de escucha sea modificado.")]
[AddComponentMenu("")]
public sealed class OnValueChange : EventProgram
{

Parameter sourceParam;
Parameter valueParam;
/// <summary>
/// Replaced on child changes under the GameObject hierarchy range.
/// </summary>
EventController[] _controllers;


protected override void CacheParameters()
{
	sourceParam = GetParameter("Source");
	valueParam  = GetParameter("Value");
}


protected override void RegisterAsListener()
{
	_controllers = RegisterAsListener(typeof(ValueChangeEvent), typeof(UIEventController),
	                                  UIEventController.AddController);
	if (listeningRange == EventListeningRange.SceneHierarchy) {
		ValueChangeEvent.AddListener(this);
	}
}


protected override void UnRegisterAsListener()
{
	// Removed whatever the range, though it is added only for the scene hierarchy.
	ValueChangeEvent.RemoveListener(this);
	UnRegisterAsListener(typeof(ValueChangeEvent), typeof(UIEventController));
}


protected override void SetParameters(GFEvent e)
{
	var eve = e as ValueChangeEvent;
	sourceParam.SetValue(eve.source);
	// The event's dataType decides which typed field is copied. A toggle goes through
	// SetToggleValue, and any type other than these four leaves the Value parameter unchanged.
	switch (eve.dataType) {
	case DataType.String:
		valueParam.SetValue(eve.stringValue);
		break;
	case DataType.Toggle:
		valueParam.SetToggleValue(eve.toggleValue);
		break;
	case DataType.Float:
		valueParam.SetValue(eve.floatValue);
		break;
	case DataType.Integer:
		valueParam.SetValue(eve.intValue);
		break;
	}
}


//Comprobar si se reciben eventos gracias a controllers instanciados
void OnTransformChildrenChanged()
{
	if (listeningRange == EventListeningRange.GameObjectHierarchy) {
		UnsubscribeFrom(_controllers, typeof(ValueChangeEvent));
		_controllers = EventController.GetControllersInHierarchyOf(typeof(UIEventController),
		                               listeningTarget, UIEventController.AddController);
		SubscribeTo(_controllers, typeof(ValueChangeEvent));
	}
}

}
}
