using UnityEngine;

namespace GameFlow
{

//Ejecutar una tarea cuando el valor de una (Variable) especificada sea
//modificado.
//Sólo escucha, no hay rango de escucha.
//Fuera del modo reproducción el programa se ejecuta a través del ejecutor
//de programas.

[Help("en", "Program to be executed when the value of the specified Variable changes.")]
[Help("es", "Programa que se ejecutará cuando el valor de la (Variable) especificada sea modificado.")]
[AddComponentMenu("")]
public sealed class OnVariableChange : EventProgram
{

[SerializeField]
Variable _variable;
/// <summary>
/// Read-only access to the watched variable. It is assigned only through serialization.
/// </summary>
public Variable variable { get { return _variable; } }


protected override void RegisterAsListener()
{
	// With no variable assigned, nothing is registered and the program never fires.
	if (_variable != null) {
		_variable.AddListener(this);
	}
}


public override void EventReceived(GFEvent e)
{
	if (AcceptEvent(e)) {
		// Outside play mode the program is not executed directly. It is handed to the program
		// executor instead.
		if (Application.isPlaying) {
			Execute();
		} else {
			ProgramExecutor.proxy.ExecuteProgram(this, false, false, false, true);
		}
	}
}

}
}
