/*
 * Marks a Path as dirty via SetDirty, taking the path from a variable or a serialized reference.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Recalculates the specified Path.")]
    [Help("es", "Recalcula la trayectoria (Path) especificada.")]
    [AddComponentMenu("")]
    public sealed class RecalculatePath : Action
    {
        [SerializeField]
        private Path     _path;

        [SerializeField]
        private Variable _pathVar;

        public Path path { get { return _pathVar.GetComponent<Path>(_path); } }

        protected override void OnReset()
        {
            // On component reset, the Path on this GameObject becomes the default.
            _path = gameObject.GetComponent<Path>();
        }

        protected override void OnExecute()
        {
            Execute(path);
        }

        public static void Execute(Path path)
        {
            if (path == null) return;

            path.SetDirty();
        }
    }
}
