/*
 * Obsolete action that only logs a warning when run. The expression is resolved through its
 * Variable but never evaluated.
 */
using System;
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Evaluates the given expression in the containing web page.")]
    [Help("es", "Evalúa la expresión dada en la página web contenedora.")]
    [AddComponentMenu("")]
    public sealed class EvaluateExternal : Action, IObsolete
    {
        /// <summary>
        /// This default is kept only as serialized data, because Execute ignores the expression.
        /// </summary>
        [SerializeField] private string   _expression = "alert(\"Hi!\")";
        [SerializeField] private Variable _expressionVar;

        protected override void OnExecute()
        {
            Execute(_expressionVar.GetValue(_expression));
        }

        public static void Execute(string expression)
        {
            Log.Warning("The 'Evaluate External' action is obsolete.");
        }

        /// <summary>
        /// Delegation skips the action instead of running it.
        /// </summary>
        protected override void OnDelegate()
        {
            Skip();
        }
    }
}
