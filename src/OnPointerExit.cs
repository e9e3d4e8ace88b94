/*
 * Runs this program when a pointer-exit event comes from a UI event controller in the listening
 * range, and copies the event's source and position into the Source and Position parameters.
 * RegisterAsListener subscribes to the controllers that the base helper finds for the range. For
 * the scene-hierarchy range it also joins the global PointerExitEvent listeners. Under the
 * GameObject hierarchy range, a change of children drops the stored controllers and subscribes to
 * the current ones.
 */
using UnityEngine;

namespace GameFlow
{

//Programa que se ejecutará cuando el puntero salga del área de un componente UI
//en el rango de escucha.

[Help("en", "Program to be executed when the pointer exits the area of an UI component in the listening range.")]
[Help("es", "Programa que se ejecutará cuando el puntero salga del área de un componente UI en el rango de escucha.")]
[AddComponentMenu("")]
public sealed class OnPointerExit : PointerEventProgram
{

/// <summary>
/// Set at registration, and replaced on every child change while the range is the GameObject
/// hierarchy.
/// </summary>
EventController[] _controllers;


protected override void RegisterAsListener()
{
	_controllers = RegisterAsListener(typeof(PointerExitEvent), typeof(UIEventController),
	                                  UIEventController.AddController);
	if (listeningRange == EventListeningRange.SceneHierarchy) {
		PointerExitEvent.AddListener(this);
	}
}


protected override void UnRegisterAsListener()
{
	// The global listener is removed for every range, though registration adds it only for the
	// scene hierarchy.
	PointerExitEvent.RemoveListener(this);
	UnRegisterAsListener(typeof(PointerExitEvent), typeof(UIEventController));
}


protected override void SetParameters(GFEvent e)
{
	var eve = e as PointerExitEvent;
	sourceParam.SetValue(eve.source);
	positionParam.SetValue(eve.position);
}


//Comprobar si se reciben eventos gracias a controllers instanciados
void OnTransformChildrenChanged()
{
	if (listeningRange == EventListeningRange.GameObjectHierarchy) {
		UnsubscribeFrom(_controllers, typeof(PointerExitEvent));
		_controllers = EventController.GetControllersInHierarchyOf(typeof(UIEventController),
		                               listeningTarget, UIEventController.AddController);
		SubscribeTo(_controllers, typeof(PointerExitEvent));
	}
}

}
}
