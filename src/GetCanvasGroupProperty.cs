/*
 * Reads one of four CanvasGroup settings, chosen by _property, and writes it to _output. The group
 * is resolved through _sourceVar.GetComponent with _source passed in, and a missing or destroyed
 * group ends the call without writing.
 */
using UnityEngine;
namespace GameFlow
{
    [Help("en","Gets a property of the specified CanvasGroup component.")]
    [Help("es","Lee una propiedad del componente CanvasGroup especificado.")]
    [AddComponentMenu("")]
    public sealed class GetCanvasGroupProperty : Function
    {
        public enum Property
        {
            Alpha,
            BlocksRaycasts,
            IgnoreParentGroups,
            Interactable
        }

        [SerializeField]
        private CanvasGroup _source;

        [SerializeField]
        private Variable _sourceVar;

        [SerializeField]
        private Property _property;

        protected override void OnReset()
        {
            // Defaults to the CanvasGroup on this same GameObject; GetComponent yields null when
            // there is none, and OnExecute then returns early.
            _source = gameObject.GetComponent<CanvasGroup>();
        }

        protected override void OnExecute()
        {
            CanvasGroup group = _sourceVar.GetComponent<CanvasGroup>(_source);
            if(group == null)
                return;

            switch(_property)
            {
            case Property.Alpha:
                // Alpha is written as a float; the other three cases write bools.
                _output.SetValue(group.alpha);
                break;

            case Property.BlocksRaycasts:
                _output.SetValue(group.blocksRaycasts);
                break;

            case Property.IgnoreParentGroups:
                _output.SetValue(group.ignoreParentGroups);
                break;

            case Property.Interactable:
                _output.SetValue(group.interactable);
                break;
            }
        }
    }
}
