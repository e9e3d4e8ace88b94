/*
 * Program bound to ApplicationQuitEvent. Loading initializes ApplicationEventController, and
 * registration adds or removes a direct listener, with no listening range and no parameters to
 * fill.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Program to be executed only once, before the application quits.")]
    [Help("es", "Programa que se ejecutará solo una vez antes de que la aplicación sea cerrada.")]
    [AddComponentMenu("")]
    public sealed class OnApplicationQuit : ApplicationEventProgram
    {
        protected override void OnLoad()
        {
            ApplicationEventController.Init();
        }

        protected override void RegisterAsListener()
        {
            ApplicationQuitEvent.AddListener(this);
        }

        protected override void UnRegisterAsListener()
        {
            ApplicationQuitEvent.RemoveListener(this);
        }
    }
}
