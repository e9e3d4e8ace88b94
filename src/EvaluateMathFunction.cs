/*
 * Function that applies one selected math operation to one or two float inputs and writes the
 * result to its output. The inputs come through their Variables. The static Execute does the work,
 * converting angles by the angle unit and rounding trigonometric results. An integer output
 * receives the float result truncated toward zero.
 */
using System;
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Evaluates the selected mathematical function.")]
    [Help("es", "Evalúa la función matemática elegida.")]
    [AddComponentMenu("")]
    public sealed class EvaluateMathFunction : GameFlow.Function
    {
        /// <summary>
        /// Atan2, Log (as the base), Max, Min, Pow and Mod use value2, and the rest ignore it.
        /// </summary>
        public enum Function
        {
            Abs,
            Acos,
            Asin,
            Atan,
            Atan2,
            Ceil,
            Cos,
            Exp,
            Floor,
            Log,
            Max,
            Min,
            Pow,
            Round,
            Sign,
            Sin,
            Sqrt,
            Tan,
            Mod
        }
        
        /// <summary>
        /// Affects only the trigonometric cases: the inverse functions return degrees, while Cos,
        /// Sin and Tan take degrees as input.
        /// </summary>
        public enum AngleUnit
        {
            Radians,
            Degrees
        }

        [SerializeField] private Function  _function;
        [SerializeField] private float     _value1;
        [SerializeField] private float     _value2;
        [SerializeField] private AngleUnit _angleUnit;

        [SerializeField] private Variable  _value1Var;
        [SerializeField] private Variable  _value2Var;

        public float value1
        {
            get { return _value1Var.GetValue(_value1); }
        }
        
        public float value2
        {
            get { return _value2Var.GetValue(_value2); }
        }
        
        protected override void OnExecute()
        {
            if (_output != null)
            {
                var dataType = _output.dataType;
                switch (dataType)
                {
                case DataType.Integer:
                    // The cast truncates toward zero, so 2.7 becomes 2 and -2.7 becomes -2.
                    _output.SetValue((int)Execute(_function, value1, value2, _angleUnit));
                    break;

                default:
                    _output.SetValue(Execute(_function, value1, value2, _angleUnit));
                    break;
                }
            }
        }
        
        public static float Execute(Function function, float value1, float value2 = 0f, AngleUnit angleUnit = AngleUnit.Radians)
        {
            switch (function)
            {
            case Function.Abs:
                return Mathf.Abs(value1);
                
            case Function.Acos:
                // Inverse functions convert radians to degrees after the call and round to 4
                // decimals. For example, Acos(0) in degrees is 1.570796 × 57.29578, which becomes
                // 90. Inputs outside [-1, 1] give NaN.
                var scale = angleUnit == AngleUnit.Degrees ? Mathf.Rad2Deg : 1f;
                return (float)System.Math.Round(Mathf.Acos(value1) * scale, 4);

            case Function.Asin:
                scale = angleUnit == AngleUnit.Degrees ? Mathf.Rad2Deg : 1f;
                return (float)System.Math.Round(Mathf.Asin(value1) * scale, 4);

            case Function.Atan:
                scale = angleUnit == AngleUnit.Degrees ? Mathf.Rad2Deg : 1f;
                return (float)System.Math.Round(Mathf.Atan(value1) * scale, 4);

            case Function.Atan2:
                scale = angleUnit == AngleUnit.Degrees ? Mathf.Rad2Deg : 1f;
                return (float)System.Math.Round(Mathf.Atan2(value1, value2) * scale, 4);

            case Function.Ceil:
                return Mathf.Ceil(value1);

            case Function.Cos:
                // Forward functions convert degrees to radians before the call and round to 6
                // decimals, so tiny errors come back as exact values: Cos(90) in degrees is about
                // -4.4e-8 and rounds to zero.
                scale = angleUnit == AngleUnit.Degrees ? Mathf.Deg2Rad : 1f;
                return (float)System.Math.Round(Mathf.Cos(value1 * scale), 6);

            case Function.Exp:
                return Mathf.Exp(value1);

            case Function.Floor:
                return Mathf.Floor(value1);

            case Function.Log:
                // value2 is the base, so Log(8, 2) gives 3.
                return Mathf.Log(value1, value2);

            case Function.Max:
                return Mathf.Max(value1, value2);

            case Function.Min:
                return Mathf.Min(value1, value2);

            case Function.Pow:
                return Mathf.Pow(value1, value2);

            case Function.Round:
                return Mathf.Round(value1);

            case Function.Sign:
                return Mathf.Sign(value1);

            case Function.Sin:
                scale = angleUnit == AngleUnit.Degrees ? Mathf.Deg2Rad : 1f;
                return (float)System.Math.Round(Mathf.Sin(value1 * scale), 6);

            case Function.Sqrt:
                return Mathf.Sqrt(value1);

            case Function.Tan:
                scale = angleUnit == AngleUnit.Degrees ? Mathf.Deg2Rad : 1f;
                return (float)System.Math.Round(Mathf.Tan(value1 * scale), 6);
                
            case Function.Mod:
                // Uses the C# remainder, whose sign follows value1, so -7 % 3 gives -1. A zero
                // value2 gives NaN.
                return value1 % value2;

            // Not reached for the defined enum values; an out-of-range value yields 0.
            default:
                return 0f;
            }
        }
    }
}
