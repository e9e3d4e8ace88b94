/*
 * Action that enables a Program resolved through its Variable by calling SetEnabled(true). The
 * value is cast to Program, so a value of another type becomes null and nothing happens.
 */
using System;
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Enables the specified Program.")]
    [Help("es", "Activa el programa (Program) especificado.")]
    [AddComponentMenu("")]
    public sealed class EnableProgram : Action
    {
        [SerializeField] private Program _target;
        [SerializeField] private Variable  _targetVar;

        protected override void OnExecute()
        {
            Execute(_targetVar.GetValue(_target) as Program);
        }

        public static void Execute(Program program)
        {
            if (program != null)
            {
                program.SetEnabled(true);
            }
        }
    }
}
