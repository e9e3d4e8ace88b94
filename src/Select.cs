/*
 * Gives UI selection to a Selectable resolved through _targetVar with _target as its argument. In
 * the editor the default is this GameObject's own Selectable.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GameFlow
{
    [AddComponentMenu("")]
    [Help("en", "Selects the specified UI component.")]
    [Help("es", "Selecciona el component UI especificado.")]
    public sealed class Select : Action
    {
        [SerializeField] private Selectable _target = null;
        [SerializeField] private Variable _targetVar = null;

        public Selectable target
        {
            get { return _targetVar.GetComponent<Selectable>(_target); }
        }

        protected override void OnReset()
        {
            // GetComponent returns null when this GameObject has no Selectable, which leaves the
            // target empty.
            _target = this.gameObject.GetComponent<Selectable>();
        }

        protected override void OnExecute()
        {
            Select.Execute(this.target);
        }

        public static void Execute(Selectable target)
        {
            // A null target is ignored.
            if (target == null)
            {
                return;
            }

            // Selectable.Select makes this component the current selection in Unity's UI event
            // system.
            target.Select();
        }

        #region IDelegate implementation

        protected override void OnDelegate()
        {
            this.Skip();
        }

        #endregion
    }
}
