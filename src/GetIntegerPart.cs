/*
 * Writes the integer part of a float, truncated toward zero, to the output.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en","Gets the integer part of the specified numeric value.")]
    [Help("es","Devuelve la parte entera del valor numérico especificado.")]
    [AddComponentMenu("")]
    public sealed class GetIntegerPart : Function
    {
        [SerializeField] private float _value = 0;
        [SerializeField] private Variable _valueVar = null;

        #region PROPERTIES

        public float value { get { return _valueVar.GetValue(_value); } }

        #endregion

        #region EVENT HANDLERS

        protected override void OnExecute()
        {
            if (_output != null)
            {
                float val = value;
                // Floor for non-negative values and Ceil for negative ones both move toward zero:
                // 3.7 gives 3 and -3.7 gives -3, where Floor alone would give -4.
                _output.SetValue(val >= 0f? Mathf.FloorToInt(val) : Mathf.CeilToInt(val));
            }
        }

        #endregion
    }
}
