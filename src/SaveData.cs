/*
 * Writes pending PlayerPrefs changes to storage by calling PlayerPrefs.Save; the action takes no
 * inputs.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("")]
    [Help("en", "Saves the persistent data.")]
    [Help("es", "Guarda los datos persistentes.")]
    public sealed class SaveData : Action
    {
        protected override void OnExecute()
        {
            PlayerPrefs.Save();
        }
    }
}
