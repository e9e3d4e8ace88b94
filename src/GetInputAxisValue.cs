/*
 * Reads the current value of a named axis from Unity's legacy Input manager and writes it to the
 * output as a float. The axis name and the raw flag are each resolved through their variable when
 * read. The static Execute performs the query itself, so other code can call it without an
 * instance.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en","Gets the current value of the specified input axis.")]
    [Help("es","Obtiene el valor actual del eje de entrada especificado.")]
    [AddComponentMenu("")]
    public sealed class GetInputAxisValue : Function
    {
        #region STATIC

        /// <summary>
        /// Shared by all instances and logged whenever the axis query throws.
        /// </summary>
        private static LocalizedString invalidAxis = 
            LocalizedString.Create()
            .Add("en","The specified Axis is not defined in Input settings.")
            .Add("es","El eje especificado no aparece definido en los ajustes de entrada.");

        #endregion

        [SerializeField] private string _axis = "Horizontal";
        [SerializeField] private Variable _axisVar = null;

        [SerializeField] private bool _raw = false;
        [SerializeField] private Variable _rawVar = null;

        #region PROPERTIES

        public string axis { get { return _axisVar.GetValue(_axis); } }

        public bool raw { get { return _rawVar.GetValue(_raw); } }

        #endregion

        #region EVENT HANDLERS

        protected override void OnExecute()
        {
            if (_output == null)
                return;

            // Input.GetAxis and GetAxisRaw throw when the axis name is not set up in the Input
            // settings. Any exception here is caught and reported through invalidAxis, and the
            // output is not written.
            try { _output.SetValue(Execute(axis, raw)); }
            catch { Log.Error(invalidAxis, this); }
        }

        #endregion

        #region PUBLIC API

        public static float Execute(string axis, bool raw)
        {
            // The raw read skips Unity's smoothing, so keyboard input gives exactly -1, 0 or 1.
            // The smoothed read ramps between those values over several frames.
            return raw? UnityEngine.Input.GetAxisRaw(axis) : UnityEngine.Input.GetAxis(axis);
        }

        #endregion
    }
}
