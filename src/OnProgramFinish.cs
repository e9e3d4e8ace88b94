/*
 * Runs this program when another Program in the listening range finishes, and stores the finished
 * program in the Program parameter. How it subscribes depends on the range: the Program components
 * of one GameObject, those of its whole hierarchy including inactive children, the global
 * ProgramFinishEvent listeners, or the Program components of each GameObject in a list.
 * Unregistration repeats the same cases. Only the hierarchy case keeps the subscribed programs, so
 * that a change of children can unsubscribe them and subscribe the new set.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameFlow
{

//Ejecutar una tarea cuando un Program en el rango de escucha finalice.

[Help("en", "Program to be executed when a Program in the listening range finishes.")]
[Help("es", "Programa que se ejecutará cuando un Program en el rango de escucha finalice.")]
[AddComponentMenu("")]
public sealed class OnProgramFinish : EventProgram
{

Parameter programParam;
Program[]      _programs;


protected override void CacheParameters()
{
	programParam = GetParameter("Program");
}


protected override void RegisterAsListener()
{
	switch (listeningRange) {
	case EventListeningRange.GameObject:
		if (listeningTarget != null) {
			// Here the returned array is discarded; only the hierarchy case stores it.
			SubscribeTo(listeningTarget.GetComponents<Program>());
		}
		break;

	case EventListeningRange.GameObjectHierarchy:
		if (listeningTarget != null) {
			_programs = SubscribeTo(listeningTarget.GetComponentsInChildren<Program>(true));
		}
		break;

	case EventListeningRange.SceneHierarchy:
		ProgramFinishEvent.AddListener(this);
		break;

	case EventListeningRange.List:
		if (listeningList != null) {
			for (int i = 0; i < listeningList.Count; i++) {
				// Entries that are not GameObjects cast to null and are skipped.
				var go = listeningList.GetObjectAt(i) as GameObject;
				if (go != null) {
					SubscribeTo(go.GetComponents<Program>());
				}
			}
		}
		break;
	}
}


/// <summary>
/// Subscribes to each program that is an IEventDispatcher other than this one, so this program
/// never listens to its own finish, and returns only those programs. For example, three dispatching
/// programs that include this one yield an array of two.
/// </summary>
Program[] SubscribeTo(Program[] programs)
{
	var l = new List<Program>();
	for (int i = 0; i < programs.Length; i++) {
		var ed = programs[i] as IEventDispatcher;
		if (ed != null && ed as EventProgram != this) {
			ed.AddListener(this, typeof(ProgramFinishEvent));
			l.Add(programs[i]);
		}
	}
	return l.ToArray();
}


protected override void SetParameters(GFEvent e)
{
	var eve = e as ProgramFinishEvent;
	programParam.SetValue(eve.program);
}


//Impedir la emisión del evento de fin del propio programa (de este o de los
//programas de escucha) para evitar un bucle
protected override bool WillFireEventOnProgramFinished()
{
	return false;
}


protected override void UnRegisterAsListener()
{
	switch (listeningRange) {
	case EventListeningRange.GameObject:
		if (listeningTarget != null) {
			UnsubscribeFrom(listeningTarget.GetComponents<Program>(),
							typeof(ProgramFinishEvent));
		}
		break;

	case EventListeningRange.GameObjectHierarchy:
		if (listeningTarget != null) {
			UnsubscribeFrom(listeningTarget.GetComponentsInChildren<Program>(true),
							typeof(ProgramFinishEvent));
		}
		break;

	case EventListeningRange.SceneHierarchy:
		ProgramFinishEvent.RemoveListener(this);
		break;

	case EventListeningRange.List:
		if (listeningList != null) {
			for (int i = 0; i < listeningList.Count; i++) {
				var go = listeningList.GetObjectAt(i) as GameObject;
				if (go != null) {
					UnsubscribeFrom(go.GetComponents<Program>(), typeof(ProgramFinishEvent));
				}
			}
		}
		break;
	}
}


//Comprobar si se reciben eventos gracias a programas instanciados
void OnTransformChildrenChanged()
{
	if (listeningRange == EventListeningRange.GameObjectHierarchy) {
		UnsubscribeFrom(_programs, typeof(ProgramFinishEvent));
		// Inactive children are included, the same as at registration.
		_programs = listeningTarget.GetComponentsInChildren<Program>(true);
		_programs = SubscribeTo(_programs);
	}
}

}
}
