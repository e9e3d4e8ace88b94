using UnityEngine;

namespace GameFlow
{

//Ejecutar una tarea en cada fotograma (exclusivo, no heredar)

[Help("en", "Program that will be executed, if enabled, every frame.")]
[Help("es", "Programa que se ejecutará, si está activo, en cada fotograma.")]
[AddComponentMenu("")]
public sealed class OnUpdate : CyclicProgram
{

//Ejecutar el programa en cada fotograma
void Update()
{
	// Both flags must be set for the program to run. If either is false, the frame is skipped with
	// no other effect.
	if (!enabledInEditor || !rootEnabled) {
		return;
	}

	Execute();
}

}
}
