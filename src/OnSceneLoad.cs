/*
 * Runs this program whenever a SceneLoadEvent is received, after copying the loaded scene's build
 * index, name and load mode into its parameters.
 */
using UnityEngine;

namespace GameFlow
{

//Ejecutar una tarea cuando una escena termine de cargarse.
//Sólo escucha.

[Help("en", "Program to be executed when a scene is fully loaded.")]
[Help("es", "Programa que se ejecutará cuando una escena termine de cargarse.")]
[AddComponentMenu("")]
public sealed class OnSceneLoad : EventProgram
{

Parameter sceneIndexParam;
Parameter sceneNameParam;
Parameter  loadModeParam;


protected override void CacheParameters()
{
	sceneIndexParam = GetParameter("Scene Index");
	sceneNameParam  = GetParameter("Scene Name");
	loadModeParam   = GetParameter("Load Mode");
}


protected override void RegisterAsListener()
{
	SceneLoadEvent.AddListener(this);
}


protected override void UnRegisterAsListener()
{
	SceneLoadEvent.RemoveListener(this);
}


public override void EventReceived(GFEvent e)
{
	if (AcceptEvent(e)) {
		// Parameter writes are allowed through VariableExt._allowSet only while SetParameters
		// runs. The flag is back at false before Execute, so the program itself runs with it off.
		VariableExt._allowSet = true;
		SetParameters(e);
		VariableExt._allowSet = false;
		Execute();
	}
}


protected override void SetParameters(GFEvent e)
{
	var eve = e as SceneLoadEvent;
	sceneIndexParam.SetValue(eve.scene.buildIndex);
	sceneNameParam.SetValue(eve.scene.name);
	loadModeParam.SetValue(eve.loadMode);
}

}
}
