/*
 * Turns on every GameObject in the list inherited from ListAction. It does nothing unless that
 * list exists and stores Object-typed data.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Activates the objects contained in the specified List.")]
    [Help("es", "Activa los objetos contenidos en la List especificada.")]
    [AddComponentMenu("")]
    public sealed class ActivateGameObjectsInList : ListAction
    {
        protected override void OnExecute()
        {
            if (list != null && list.dataType == DataType.Object)
            {
                for (int n = 0; n < list.Count; n++)
                {
                    var go = list.GetObjectAt(n) as GameObject;

                    // Entries that are null, or that hold another kind of object such as a
                    // component, fail the cast and are skipped.
                    if (go != null)
                    {
                        go.SetActive(true);
                    }
                }
            }
        }
    }
}
