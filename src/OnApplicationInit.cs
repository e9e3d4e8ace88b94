/*
 * Program bound to ApplicationInitEvent. Loading initializes ApplicationEventController, and
 * registration adds or removes a direct listener, with no listening range and no parameters to
 * fill.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Program to be executed only once, when the application is initiated.")]
    [Help("es", "Programa que se ejecutará solo una vez cuando la aplicación se inicie.")]
    [AddComponentMenu("")]
    public sealed class OnApplicationInit : ApplicationEventProgram
    {
        protected override void OnLoad()
        {
            ApplicationEventController.Init();
        }

        protected override void RegisterAsListener()
        {
            ApplicationInitEvent.AddListener(this);
        }

        protected override void UnRegisterAsListener()
        {
            ApplicationInitEvent.RemoveListener(this);
        }
    }
}
