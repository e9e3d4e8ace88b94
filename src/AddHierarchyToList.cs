/*
 * Appends a GameObject and its descendants to a List, with options to keep only active objects and
 * to leave the root out. When no root is given, each root object of the active scene is walked in
 * turn.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace GameFlow
{
    [Help("en", "Adds the indicated GameObject and its hierarchy to the specified List.")]
    [Help("es", "Añade el GameObject indicado y su jerarquía a la lista (List) especificada.")]
    [AddComponentMenu("")]
    public sealed class AddHierarchyToList : ListAction
    {
        [SerializeField] private GameObject _hierarchyRoot = null;
        [SerializeField] private Variable _hierarchyRootVar = null;

        [SerializeField] private bool _onlyActive = false;
        [SerializeField] private Variable _onlyActiveVar = null;

        [SerializeField] private bool _excludeRoot = false;
        [SerializeField] private Variable _excludeRootVar = null;

        protected override void OnExecute()
        {
            var list = GetList();
            var root = _hierarchyRootVar.GetValue(_hierarchyRoot) as GameObject;
            bool onlyActive = _onlyActiveVar.GetValue(_onlyActive);
            bool excludeRoot = _excludeRootVar.GetValue(_excludeRoot);

            Execute(list, root, onlyActive, excludeRoot);
        }

        public static void Execute(List list, GameObject root, bool onlyActive, bool excludeRoot)
        {
            // Without a list there is nowhere to add, so the call does nothing.
            if (list == null)
            {
                return;
            }

            if (root == null)
            {
                // A null root stands for the whole active scene. Both flags are passed unchanged
                // for every scene root, so excludeRoot applies to each top-level object rather
                // than to a single one.
                var roots = SceneManager.GetActiveScene().GetRootGameObjects();

                for (int n = 0; n < roots.Length; n++)
                {
                    var go = roots[n];
                    list.AddGameObjectHierarchy(go, onlyActive, excludeRoot);
                }
            }
            else
            {
                list.AddGameObjectHierarchy(root, onlyActive, excludeRoot);
            }
        }
    }
}
