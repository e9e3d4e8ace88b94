/*
 * Looks up a Command by id on a target GameObject and starts its Program, optionally holding this
 * action open until that Program finishes. OnSetup resolves the inputs, reuses the Command found
 * last time when the target and id are unchanged, and records the Program it used in
 * _runningProgram. The finished property polls that Program. The static Execute does the same
 * lookup and start without caching or waiting.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("")]
    [Help("en", "Sends the Command with the specified Id to a target GameObject and executes it (if exists).")]
    [Help("es", "Envía el comando (Command) con la Id especificada a un GameObject y lo ejecuta (si existe).")]
    public sealed class SendCommand : Action
    {
        [SerializeField] private GameObject _target = null;
        [SerializeField] private Variable _targetVar = null;
        [SerializeField] private string _commandId = null;
        [SerializeField] private Variable _commandIdVar = null;
        [SerializeField] private bool _restart = true;
        [SerializeField] private Variable _restartVar = null;
        [SerializeField] private bool _wait = true;
        [SerializeField] private Variable _waitVar = null;

        /// <summary>
        /// This is the cache key for the Blocks.Find lookup. A null result is cached too, so a
        /// missing command is not searched for again until the target or id changes.
        /// </summary>
        private GameObject _lastTarget;
        private string _lastCommandId;
        private Command _cachedCommand;
        /// <summary>
        /// This is the Program used by the latest setup. While it is set and waiting is on,
        /// finished depends on it.
        /// </summary>
        private Program _runningProgram;

        #region Properties

        public GameObject target
        {
            get { return _targetVar.GetValue(_target) as GameObject; }
        }

        public string commandId
        {
            get { return _commandIdVar.GetValue(_commandId); }
        }

        public bool restart
        {
            get { return _restartVar.GetValue(_restart); }
        }

        public bool wait
        {
            get { return _waitVar.GetValue(_wait); }
        }

        #endregion

        protected override void OnSetup()
        {
            GameObject target = this.target;

            if (target == null)
            {
                return;
            }

            string commandId = this.commandId;

            if (_lastTarget != target || _lastCommandId != commandId)
            {
                // Is new target or new commandId.
                _cachedCommand = Blocks.Find<Command>(commandId, target);
                _lastTarget = target;
                _lastCommandId = commandId;
            }

            // enabledInEditor gates the command, so a missing or disabled command starts nothing.
            if (_cachedCommand == null || !_cachedCommand.enabledInEditor)
            {
                return;
            }

            Program program = _cachedCommand.program;
            // Cleared here so an earlier Program is not waited on when this command has none.
            _runningProgram = null;

            if (program == null)
            {
                return;
            }

            // A program that is already running is restarted only if restart is set; otherwise it
            // continues, and with wait set this action waits for it to finish.
            _runningProgram = program;
            // For example, with restart off and the Program already executing, nothing is called,
            // but the action still waits for that run to end.
            if (!program.executing || this.restart)
            {
                program.Execute();
            }
        }

        public override bool finished
        {
            get
            {
                // Target not found or not wait.
                if (_runningProgram == null || !this.wait)
                {
                    // Returns true at once when nothing was recorded or waiting is off, so the
                    // action completes in the same step.
                    return true;
                }

                if (_runningProgram.finished)
                {
                    // Clearing the reference makes later reads return true without polling the
                    // Program again.
                    _runningProgram = null;
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// A null return means the target was null or no Command matched the id. A non-null return
        /// can still mean nothing started, because the command was disabled or had no Program.
        /// </summary>
        public static Command Execute(GameObject target, string commandId, bool restart)
        {
            if (target == null)
            {
                return null;
            }

            Command command = Blocks.Find<Command>(commandId, target);

            if (command == null || !command.enabledInEditor)
            {
                // Command not found or disabled.
                return command;
            }

            Program program = command.program;

            if (program == null)
            {
                return command;
            }

            // As in OnSetup, a Program that is already executing is started again only when
            // restart is true.
            if (!program.executing || restart)
            {
                program.Execute();
            }

            return command;
        }
    }
}
