/*
 * Runs a Program again: the target is resolved through _targetVar with _target as its argument,
 * cast to Program, and handed to the static Execute.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("")]
    [Help("en", "Restarts the specified Program.")]
    [Help("es", "Reinicia el programa (Program) especificado.")]
    public sealed class RestartProgram : Action
    {
        [SerializeField] private Program _target = null;
        [SerializeField] private Variable _targetVar = null;

        protected override void OnExecute()
        {
            RestartProgram.Execute(_targetVar.GetValue(_target) as Program);
        }

        public static void Execute(Program program)
        {
            // A missing target, or one that is not a Program, is null after the cast and is
            // ignored.
            if (program == null)
            {
                return;
            }

            program.Execute();
        }
    }
}
