namespace GameFlow
{

//Heredar de este Program si se desea ejecutar una tarea cuando ocurra
//algún tipo de evento de de los que utilizan un trigger Collider para
//producirse.
//Normalmente se utilizará para poner tareas en reacción a eventos de
//entrada en o salida de zonas de activación, por ejemplo.
//Los componentes que pueden emitir este tipo de eventos son los detectores
//trigger (TriggerController).
public abstract class TriggerEventProgram : EventProgram
{

/// <summary>
/// Private, because SetParameters is implemented here for every trigger event subclass.
/// </summary>
Parameter sourceParam, otherParam;


protected override void CacheParameters()
{
	sourceParam = GetParameter("Source");
	otherParam  = GetParameter("Other");
}


protected override void SetParameters(GFEvent e)
{
	// Every subclass event must derive from TriggerEvent. Otherwise the cast gives null and the
	// next line throws.
	var eve = e as TriggerEvent;
	sourceParam.SetValue(eve.source);
	otherParam.SetValue(eve.other);
}

}
}
