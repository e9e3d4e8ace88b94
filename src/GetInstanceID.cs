/*
 * Writes the Unity instance ID of either a GameObject or a Component, chosen by _sourceType, to
 * the output. Each source is resolved through its own variable and type-checked with an as cast. A
 * null or wrongly typed value ends execution without writing.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en","Gets the instance identifier of the specified object.")]
    [Help("es","Devuelve el identificador de instancia del objeto especificado.")]
    [AddComponentMenu("")]
    public sealed class GetInstanceId : Function
    {
        #region STATIC

        public enum SourceType
        {
            GameObject,
            Component
        }

        #endregion

        /// <summary>
        /// Selects which of the two field pairs below is read; the other pair is ignored.
        /// </summary>
        [SerializeField] private SourceType _sourceType = SourceType.GameObject;

        [SerializeField] private GameObject _gameObject = null;
        [SerializeField] private Variable _gameObjectVar = null;

        [SerializeField] private Component _component = null;
        [SerializeField] private Variable _componentVar = null;

        #region EVENT HANDLERS

        protected override void OnExecute()
        {
            if (_output == null)
                return;

            switch (_sourceType)
            {
                case SourceType.GameObject:
                    // go and c are declared directly in switch sections, which share one scope, so
                    // another case cannot reuse either name.
                    GameObject go = _gameObjectVar.GetValue(_gameObject) as GameObject;
                    if (go == null) return;
                    _output.SetValue(go.GetInstanceID());
                    break;

                case SourceType.Component:
                    Component c = _componentVar.GetValue(_component) as Component;
                    if (c == null) return;
                    _output.SetValue(c.GetInstanceID());
                    break;
            }
        }

        #endregion
    }
}
