namespace GameFlow
{

//Heredar de este Program si se desea ejecutar una tarea cuando ocurra
//algún tipo de evento de de los que utilizan un trigger Collider2D para
//producirse.
//Normalmente se utilizará para poner tareas en reacción a eventos de
//entrada en o salida de zonas de activación, por ejemplo.
//Los componentes que pueden emitir este tipo de eventos son los detectores
//trigger (TriggerController2D).
public abstract class Trigger2DEventProgram : EventProgram
{

/// <summary>
/// Private, because SetParameters is implemented here for every 2D trigger event subclass.
/// </summary>
Parameter sourceParam, otherParam;


protected override void CacheParameters()
{
	sourceParam = GetParameter("Source");
	otherParam  = GetParameter("Other");
}


protected override void SetParameters(GFEvent e)
{
	// The 2D controllers raise the same TriggerEvent types as the 3D ones, so the cast is shared.
	var eve = e as TriggerEvent;
	sourceParam.SetValue(eve.source);
	otherParam.SetValue(eve.other);
}

}
}
