/*
 * Action that starts the program of a Command and, when wait is set, stays unfinished until that
 * program finishes. OnSetup resolves the command and records the program in _runningProgram, which
 * the finished property polls and clears once the program ends. The static Execute does the same
 * start without any waiting.
 */
using System;
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Executes the specified Command.")]
    [Help("es", "Ejecuta el comando (Command) especificado.")]
    [AddComponentMenu("")]
    public sealed class ExecuteCommand : Action
    {
        [SerializeField] private Command   _command;
        [SerializeField] private bool      _restart = true;
        [SerializeField] private bool      _wait    = true;
        
        [SerializeField] private Variable  _commandVar;
        [SerializeField] private Variable  _restartVar;
        [SerializeField] private Variable  _waitVar;
        
        /// <summary>
        /// Set only by OnSetup and cleared by the finished getter once the program ends.
        /// </summary>
        private Program _runningProgram;

        public Command command
        {
            get { return _commandVar.GetValue(_command) as Command; }
        }

        public bool restart
        {
            get { return _restartVar.GetValue(_restart); }
        }

        public bool wait
        {
            get { return _waitVar.GetValue(_wait); }
        }

        protected override void OnSetup()
        {
            var command = this.command;
            if (command == null) { return; }
            
            var program = command.program;
            // Cleared before the program check, so a command without a program leaves nothing to
            // wait for.
            _runningProgram = null;
            
            if (program == null) { return; }
            
            // An already running program starts again only when restart is set; otherwise it is
            // left running, and with wait set this action waits for it to finish.
            _runningProgram = program;
            if (!program.executing || restart)
            {
                program.Execute();
            }
        }

        public override bool finished
        {
            get
            {
                // With wait off, the action finishes at once, even while the program may still be
                // running.
                if (_runningProgram == null || !wait)
                {
                    return true;
                }
                
                if (_runningProgram.finished)
                {
                    // Clearing here makes later reads return true without consulting the program
                    // again.
                    _runningProgram = null;
                    return true;
                }
                
                return false;
            }
        }
        
        public static void Execute(Command command, bool restart)
        {
            if (command == null) { return; }                
            var program = command.program;
            
            if (program == null) { return; }                
            if (!program.executing || restart) { program.Execute(); }
        }
    }
}
