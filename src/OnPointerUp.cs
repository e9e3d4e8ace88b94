/*
 * Runs this program when the pointer is released over a UI component in the listening range, and
 * writes the released event's source and position into the Source and Position parameters.
 * Registration collects the UI event controllers for the range and, for the scene hierarchy only,
 * adds the global PointerUpEvent listener. When children change under the GameObject hierarchy
 * range, the controller subscriptions are rebuilt from the current children.
 */
using UnityEngine;

namespace GameFlow
{

//Programa que se ejecutará cuando el puntero deje de estar presionado sobre
//un componente UI en el rango de escucha.

[Help("en", "Program to be executed when the pointer stops being pressed over an UI component in the listening range.")]
[Help("es", "Programa que se ejecutará cuando el puntero deje de estar presionado sobre un componente UI en el rango de escucha.")]
[AddComponentMenu("")]
public sealed class OnPointerUp : PointerEventProgram
{

/// <summary>
/// Controllers found at registration, refreshed on child changes under the hierarchy range.
/// </summary>
EventController[] _controllers;


protected override void RegisterAsListener()
{
	_controllers = RegisterAsListener(typeof(PointerUpEvent), typeof(UIEventController),
	                                  UIEventController.AddController);
	if (listeningRange == EventListeningRange.SceneHierarchy) {
		PointerUpEvent.AddListener(this);
	}
}


protected override void UnRegisterAsListener()
{
	// Runs whatever the range is, so the global listener is never left behind.
	PointerUpEvent.RemoveListener(this);
	UnRegisterAsListener(typeof(PointerUpEvent), typeof(UIEventController));
}


protected override void SetParameters(GFEvent e)
{
	var eve = e as PointerUpEvent;
	sourceParam.SetValue(eve.source);
	positionParam.SetValue(eve.position);
}


//Comprobar si se reciben eventos gracias a controllers instanciados
void OnTransformChildrenChanged()
{
	if (listeningRange == EventListeningRange.GameObjectHierarchy) {
		UnsubscribeFrom(_controllers, typeof(PointerUpEvent));
		_controllers = EventController.GetControllersInHierarchyOf(typeof(UIEventController),
		                               listeningTarget, UIEventController.AddController);
		SubscribeTo(_controllers, typeof(PointerUpEvent));
	}
}

}
}
