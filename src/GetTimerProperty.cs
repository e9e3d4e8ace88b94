/*
 * Reads one field of a Timer and writes it to _output. The Timer is resolved through _timerVar
 * with _timer as the fallback, and nothing happens when there is no output or no Timer.
 */
using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Gets a <see cref="GameFlow.Timer"/> property.
    /// </summary>
    [AddComponentMenu("")]
    [Help("en", "Gets a property of the specified Timer.")]
    [Help("es", "Lee una propiedad del Timer especificado.")]
    public sealed class GetTimerProperty : Function
    {
        /// <summary>
        /// Timer properties.
        /// </summary>
        public enum Property
        {
            /// <summary>
            /// Unity stores _property by position, so changing the member order alters what saved
            /// blocks read.
            /// </summary>
            AutoRestart,
            Duration,
            ElapsedTime,
            IgnorePause,
            IsExpired,
            IsStopped,
            Type
        }

        /// <summary>
        /// Timer instance.
        /// </summary>
        [SerializeField]
        private Timer _timer = null;

        /// <summary>
        /// Timer reference.
        /// </summary>
        [SerializeField]
        private Variable _timerVar = null;

        /// <summary>
        /// Timer property.
        /// </summary>
        [SerializeField]
        private Property _property = Property.ElapsedTime;

        #region Function implementation
        /// <summary>
        /// Gets a timer value.
        /// </summary>
        protected override void OnExecute()
        {
            // Checked before the Timer lookup, so an unwired output means no Timer is resolved and
            // no property is read.
            if (_output == null)
                return;

            // The 'as' cast turns a variable holding any non-Timer object into null, which the
            // next check treats the same as a missing Timer.
            var timer = _timerVar.GetValue(_timer) as Timer;
            if (timer == null)
                return;

            switch (_property)
            {
            // AutoRestart is written with SetToggleValue, while every other case uses SetValue.
            case GetTimerProperty.Property.AutoRestart:
                _output.SetToggleValue(timer.autoRestart);
                break;
            case GetTimerProperty.Property.Duration:
                _output.SetValue(timer.duration);
                break;
            case GetTimerProperty.Property.ElapsedTime:
                _output.SetValue(timer.elapsedTime);
                break;
            case GetTimerProperty.Property.IgnorePause:
                _output.SetValue(timer.ignorePause);
                break;
            case GetTimerProperty.Property.IsExpired:
                _output.SetValue(timer.expired);
                break;
            case GetTimerProperty.Property.IsStopped:
                _output.SetValue(timer.stopped);
                break;
            case GetTimerProperty.Property.Type:
                _output.SetValue(timer.type);
                break;
            }
        }
        #endregion
    }
}
