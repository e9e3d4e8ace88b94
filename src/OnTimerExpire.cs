using System.Collections.Generic;
using UnityEngine;

namespace GameFlow
{

//Ejecutar una tarea cuando un Timer en el rango de escucha finalice.
//Sólo escucha

[Help("en", "Program to be executed once a Timer component in the listening range gets expired.")]
[Help("es", "Programa que se ejecutará cuando un componente temporizador (Timer) en el rango de escucha finalice.")]
[AddComponentMenu("")]
public sealed class OnTimerExpire : EventProgram
{

Parameter sourceParam;
/// <summary>
/// Only filled in GameObjectHierarchy mode, because that is the only range rebuilt when children
/// change.
/// </summary>
Timer[] _timers;


protected override void CacheParameters()
{
	sourceParam = GetParameter("Source");
}


protected override void RegisterAsListener()
{
	switch (listeningRange) {
	case EventListeningRange.GameObject:
		if (listeningTarget != null) {
			SubscribeTo(listeningTarget.GetComponents<Timer>());
		}
		break;

	case EventListeningRange.GameObjectHierarchy:
		if (listeningTarget != null) {
			// The true argument includes inactive children, so timers on disabled objects are
			// subscribed as well.
			_timers = SubscribeTo(listeningTarget.GetComponentsInChildren<Timer>(true));
		}
		break;

	case EventListeningRange.SceneHierarchy:
		TimerExpireEvent.AddListener(this);
		break;

	case EventListeningRange.List:
		if (listeningList != null) {
			for (int i = 0; i < listeningList.Count; i++) {
				var go = listeningList.GetObjectAt(i) as GameObject;
				if (go != null) {
					SubscribeTo(go.GetComponents<Timer>());
				}
			}
		}
		break;
	}
}


/// <summary>
/// Unlike the program variant, this one has no self check, since a Timer is never this listener.
/// </summary>
Timer[] SubscribeTo(Timer[] timers)
{
	var l = new List<Timer>();
	for (int i = 0; i < timers.Length; i++) {
		var ed = timers[i] as IEventDispatcher;
		if (ed != null) {
			ed.AddListener(this, typeof(TimerExpireEvent));
			l.Add(timers[i]);
		}
	}
	return l.ToArray();
}


protected override void SetParameters(GFEvent e)
{
	var eve = e as TimerExpireEvent;
	sourceParam.SetValue(eve.source);
}


protected override void UnRegisterAsListener()
{
	switch (listeningRange) {
	case EventListeningRange.GameObject:
		if (listeningTarget != null) {
			UnsubscribeFrom(listeningTarget.GetComponents<Timer>(), typeof(TimerExpireEvent));
		}
		break;

	case EventListeningRange.GameObjectHierarchy:
		if (listeningTarget != null) {
			UnsubscribeFrom(listeningTarget.GetComponentsInChildren<Timer>(true),
			                typeof(TimerExpireEvent));
		}
		break;

	case EventListeningRange.SceneHierarchy:
		TimerExpireEvent.RemoveListener(this);
		break;

	case EventListeningRange.List:
		if (listeningList != null) {
			for (int i = 0; i < listeningList.Count; i++) {
				var go = listeningList.GetObjectAt(i) as GameObject;
				if (go != null) {
					UnsubscribeFrom(go.GetComponents<Timer>(), typeof(TimerExpireEvent));
				}
			}
		}
		break;
	}
}


//El ignorePause se pone tantas veces como sea necesario, pues el método EventReceived
//NO es bloqueable, y si llega un evento de un timer no bloqueable en algún momento
//durante el procesado de la cola, se actualiza su valor a true
//IMPORTANTE: Hay que actualizar su valor justo antes de llamar al Execute, pues
//en caso contrario un evento de otro timer puede machacar el valor cuando el evento
//actual está a medio ejecutar
public override void EventReceived(GFEvent e)
{
	if (AcceptEvent(e)) {
		// The _allowSet window covers only SetParameters. It has to be closed before the source is
		// read and Execute runs.
		VariableExt._allowSet = true;
		SetParameters(e);
		VariableExt._allowSet = false;
		// The source is read back from the parameter just written. If the source is not a Timer,
		// ignorePause keeps the value set by the previous event.
		var timer = sourceParam.objectValue as Timer;
		if (timer != null) {
			// This is copied per event right before Execute, because one program can hear timers
			// with different ignorePause settings.
			ignorePause = timer.ignorePause;
		}
		Execute();
	}
}


//Comprobar si se reciben eventos gracias a programas instanciados
void OnTransformChildrenChanged()
{
	if (listeningRange == EventListeningRange.GameObjectHierarchy) {
		UnsubscribeFrom(_timers, typeof(TimerExpireEvent));
		// In this range listeningTarget is not null-checked, unlike in RegisterAsListener.
		_timers = listeningTarget.GetComponentsInChildren<Timer>(true);
		_timers = SubscribeTo(_timers);
	}
}

}
}
