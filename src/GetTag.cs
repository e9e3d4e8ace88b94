/*
 * Writes the tag of a GameObject to the function's output. The GameObject is taken from
 * `_sourceVar.GetValue(_source)` through the public `source` property. It returns early if there
 * is no output or no resolved object.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Gets the tag of the specified GameObject.")]
    [Help("es", "Devuelve el tag del GameObject especificado.")]
    [AddComponentMenu("")]
    public sealed class GetTag : Function
    {
        [SerializeField]
        private GameObject _source = null;
        [SerializeField]
        private Variable _sourceVar = null;

        /// <summary>
        /// The `as` cast gives null when the variable holds something other than a GameObject,
        /// which OnExecute treats like a missing source.
        /// </summary>
        public GameObject source
        {
            get { return _sourceVar.GetValue(_source) as GameObject; }
        }

        protected override void OnReset()
        {
            // Defaults the source to the GameObject this function sits on.
            _source = gameObject;
        }

        protected override void OnExecute()
        {
            // Checked before the source is resolved, so nothing is looked up when there is nowhere
            // to write.
            if (_output == null)
            {
                return;
            }
            var src = source;
            if (src == null)
            {
                return;
            }
            // The tag string goes through `SetTagValue` rather than `SetValue`.
            _output.SetTagValue(src.tag);
        }
    }
}
