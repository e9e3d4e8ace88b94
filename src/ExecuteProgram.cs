/*
 * Action that starts a Program and, when waiting applies, stays unfinished until that program
 * ends. OnSetup decides whether waiting applies, copies the ignore-pause setting to the program
 * and starts it, and finished then polls that program.
 */
using UnityEngine;

using System;

namespace GameFlow
{
    [Help("en", "Starts the execution of the specified Program.")]
    [Help("es", "Inicia la ejecucion del programa (Program) especificado.")]
    [AddComponentMenu("")]
    public sealed class ExecuteProgram : Action
    {
        /// <summary>
        /// When this action's root block is one of these types, or there is no root block, waiting
        /// is turned off.
        /// </summary>
        private static Type[] _noWaitTypes = new Type[]
        {
            typeof(OnUpdate),
            typeof(OnFixedUpdate),
            typeof(OnLateUpdate)
        };
        
        [SerializeField] private Program   _program;
        [SerializeField] private bool      _wait         = true; // Wait for the program to finish its execution before going to the next action
        [SerializeField] private bool      _ignorePause  = false;

        [SerializeField] private Variable  _programVar;
        [SerializeField] private Variable  _waitVar;
        [SerializeField] private Variable  _ignorePauseVar;

        private Program _executedProgram;

        public Program program
        {
            get { return _programVar.GetValue(_program) as Program; }
        }

        public bool wait
        {
            get { return _waitVar.GetValue(_wait); }
        }

        public bool ignorePause
        {
            get { return _ignorePauseVar.GetValue(_ignorePause); }
        }

        protected override void OnSetup()
        {
            _executedProgram = program;
            if (_executedProgram == null) { return; }

            // Waiting on the program that contains this action would need that program to finish
            // while this action is still running, so waiting is turned off.
            if (_executedProgram == ActionUtils.GetProgram(this))
            {
                _wait = false;
            }
            else
            {
                var rootBlock = this.rootBlock;
                if (rootBlock == null || rootBlock.GetType().IsAnyOf(_noWaitTypes))
                {
                    _wait = false;
                }
            }
            
            _executedProgram = program;
            // Set before Execute so that it is in place when the program starts.
            _executedProgram.ignorePause = ignorePause;
            _executedProgram.Execute();
        }

        /// <summary>
        /// All the work happens in OnSetup, so nothing runs per execution.
        /// </summary>
        protected override void OnExecute()
        {
        }
        
        public override bool finished
        {
            get
            {
                // Outside play mode the action never waits.
                if (!wait || _executedProgram == null || !Application.isPlaying)
                {
                    return true;
                }

                return _executedProgram.finished;
            }
        }
    }
}
