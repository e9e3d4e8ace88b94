/*
 * Exposes an onlyActive option that is read from _onlyActiveVar, with _onlyActive as the default,
 * on each property access.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Adds the selected GameObjects to the specified List.")]
    [Help("es", "Añade los GameObjects seleccionados a la lista (List) especificada.")]
    [AddComponentMenu("")]
    public sealed class AddSelectionToList : ListAction
    {
        [SerializeField] private bool _onlyActive = false;
        [SerializeField] private Variable _onlyActiveVar = null;

        public bool onlyActive
        {
            get
            {
                return _onlyActiveVar.GetValue(_onlyActive);
            }
        }
    }
}
