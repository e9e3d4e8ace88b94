/*
 * Restarts a Timer resolved through _targetVar with _target as its argument. The static Execute
 * does nothing for null, which includes a resolved object that is not a Timer.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("")]
    [Help("en", "Restarts the specified Timer.")]
    [Help("es", "Reinicia el temporizador (Timer) especificado.")]
    public sealed class RestartTimer : Action
    {
        [SerializeField] private Timer _target = null;
        [SerializeField] private Variable _targetVar = null;

        protected override void OnExecute()
        {
            Timer target = _targetVar.GetValue(_target) as Timer;
            RestartTimer.Execute(target);
        }

        public static void Execute(Timer timer)
        {
            if (timer != null)
            {
                timer.Restart();
            }
        }

        #region IDelegate implementation

        /// <summary>
        /// When delegated, the action calls Skip rather than restarting the timer.
        /// </summary>
        protected override void OnDelegate()
        {
            this.Skip();
        }

        #endregion
    }
}
