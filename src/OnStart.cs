using UnityEngine;

namespace GameFlow
{

//Ejecutar una tarea cuando arranca la aplicación (exclusivo, no heredar)

[Help("en", "Program to be executed on application start (or first time the GameObject becomes active).")]
[Help("es", "Programa que se ejecutará al iniciar la aplicación (o la primera vez que el GameObject esté activo).")]
[AddComponentMenu("")]
[HideInSelector]
public sealed class OnStart : Program
{
}

}
