/*
 * Resumes a Timer resolved through _targetVar with _target as its argument. The Timer call happens
 * directly in OnExecute, with no static helper.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("")]
    [Help("en", "Resumes the specified Timer.")]
    [Help("es", "Reanuda el temporizador (Timer) especificado.")]
    public sealed class ResumeTimer : Action
    {
        [SerializeField] private Timer _target = null;
        [SerializeField] private Variable _targetVar = null;

        protected override void OnExecute()
        {
            Timer target = _targetVar.GetValue(_target) as Timer;

            // A null result, including an object that is not a Timer, is ignored.
            if (target != null)
            {
                target.Resume();
            }
        }

        #region IDelegate implementation

        protected override void OnDelegate()
        {
            this.Skip();
        }

        #endregion
    }
}
