namespace GameFlow
{

//Heredar de este Program si se desea ejecutar una tarea cuando ocurra algún
//tipo de evento de puntero sobre un componente UI.
//Los componentes que pueden emitir este tipo de eventos son los recogedores de
//inputs, como los eventos de UI (UIEventController).
public abstract class PointerEventProgram : EventProgram
{

/// <summary>
/// Protected, so subclasses fill these in their own SetParameters for their specific pointer event
/// type.
/// </summary>
protected Parameter sourceParam, positionParam;


protected override void CacheParameters()
{
	// The parameter names must match the ones the program defines, or GetParameter will not find
	// them.
	sourceParam   = GetParameter("Source");
	positionParam = GetParameter("Position");
}

}
}
