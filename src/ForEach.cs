/*
 * Runs the contained action sequence once per element of a List, writing each element into _output
 * before the pass that uses it. OnSetup captures the list and sets start and end indices by
 * _order. Evaluate acts as the cursor: each call that returns true consumes one element. OnExecute
 * restarts the sequence after every finished pass until Evaluate runs out or Break sets _finished.
 */
using System;
using UnityEngine;

namespace GameFlow {

    /// Executes the contained actions for each item of the specified List.
    [AddComponentMenu("")]
    [Help("en", "Executes the contained actions for each item of the specified List.")]
    [Help("es", "Ejecuta las acciones contenidas para cada elemento de la List especificada.")]
    public sealed class ForEach: Conditional {

        // *** Exposed properties

        [SerializeField] private List _list;
        [SerializeField] private Variable _listVar;
        /// <summary>
        /// Chooses both the starting index and the stop test used in Evaluate.
        /// </summary>
        [SerializeField] private Order _order = Order.FromFirstToLast;
        /// <summary>
        /// Receives each element. The SetValue overload used depends on the list's dataType.
        /// </summary>
        [SerializeField] private Variable _output;

        /// Gets the list to enumerate.
        public List list { get { return (_listVar.GetValue(_list) as List); } }

        /// The order of the enumeration.
        public enum Order {
            /// Enumerate from first to last element of the list.
            FromFirstToLast,
            /// Enumerate from last to first element of the list.
            FromLastToFirst,
        }

        // *** Auxiliary variables

        [SerializeField] private int _index = 0;
        /// <summary>
        /// Last index to visit, inclusive. With 3 items it is 2 going forward and 0 going backward.
        /// </summary>
        [SerializeField] private int _endIndex;
        /// <summary>
        /// The list is resolved once at setup, so a change to _listVar during the loop does not
        /// switch lists.
        /// </summary>
        private List _listInUse;
        private bool _finished;

        // *** Properties

        public override bool finished { get { return _finished; } }

        // *** Messages

        protected override void OnSetup() {
            // For an empty list going forward, _endIndex becomes -1.
            _listInUse = list;
            if (_listInUse != null) {
                if (_order == Order.FromFirstToLast) {
                    _index = 0;
                    _endIndex = _listInUse.Count - 1;
                }
                else {
                    _index = _listInUse.Count - 1;
                    _endIndex = 0;
                }
            }
            _sequence.FirstEnabledAction();
            // Evaluate is called here, so the first element is already in _output before the first
            // action runs. With no element, the action finishes immediately.
            _finished = _sequence.finished || !ShouldExecuteIteration();
        }

        private bool ShouldExecuteIteration() {
            return this.Evaluate(false);
        }

        /// <summary>
        /// Has side effects: on success it writes _output and moves _index one step, so calling it
        /// twice skips an element. It returns defaultResult when there is no list or the index is
        /// invalid, and false past _endIndex.
        /// </summary>
        public override bool Evaluate(bool defaultResult) {
            if (_listInUse == null)
                return defaultResult;

            if (!_listInUse.IsIndexValid(_index))
                return defaultResult;

            // Forward with _endIndex 2, _index 3 stops. Backward with _endIndex 0, _index -1
            // stops.
            var stop = (_order == Order.FromFirstToLast) ? (_index > _endIndex) : (_index < _endIndex);
            if (stop)
                return false;

            switch (_listInUse.dataType) {
                case DataType.String: _output.SetValue(_listInUse.GetStringAt(_index), gameObject); break;
                case DataType.Tag: _output.SetTagValue(_listInUse.GetStringAt(_index)); break;
                case DataType.Integer: _output.SetValue(_listInUse.GetIntAt(_index)); break;
                case DataType.Layer: _output.SetLayerValue(_listInUse.GetIntAt(_index)); break;
                case DataType.Float: _output.SetValue(_listInUse.GetFloatAt(_index)); break;
                case DataType.Boolean: _output.SetValue(_listInUse.GetBoolAt(_index)); break;
                case DataType.Toggle: _output.SetToggleValue(_listInUse.GetBoolAt(_index)); break;
                case DataType.Vector2: _output.SetValue(_listInUse.GetVector2At(_index)); break;
                case DataType.Vector3: _output.SetValue(_listInUse.GetVector3At(_index)); break;
                case DataType.Rect: _output.SetValue(_listInUse.GetRectAt(_index)); break;
                case DataType.Color: _output.SetValue(_listInUse.GetColorAt(_index)); break;
                case DataType.Object: _output.SetValue(_listInUse.GetObjectAt(_index)); break;
                case DataType.Enum: _output.SetValue(_listInUse.GetEnumAt(_index)); break;
            }

            // Advancing after the write means the next call reads the following element. For
            // example, 0 becomes 1 forward and 2 becomes 1 backward.
            _index += (_order == Order.FromFirstToLast) ? 1 : -1;
            return true;
        }

        protected override void OnExecute() {
            if (_finished)
                return;

            var done = false;
            while (!done) {
                done = _sequence.Step(false);

                // A breakpoint outside ProgramExecutor selects this object, pauses the editor and
                // leaves the loop, so the sequence resumes on a later execution.
                if (_sequence.breakpoint && !ProgramExecutor.executing) {
                    EditorUtils.SelectGameObject(gameObject, false);
                    EditorUtils.PauseEditor();
                    break;
                }

                // Break() may set this during a step, which ends the loop right away.
                if (_finished)
                    break;

                if (Game.paused && _program != null && !_program.ignorePause)
                    break;

                if (!done) { }
                else if (_sequence.finished) {
                    // Loads the next element into _output. If none is left, the whole ForEach is
                    // finished.
                    if (!ShouldExecuteIteration()) {
                        _finished = true;
                        break;
                    }
                    _sequence.FirstEnabledAction();
                    // If loopInNextFrame is true, the next pass waits for a later OnExecute.
                    // Otherwise it continues in this same call.
                    done = Execution.loopInNextFrame;
                }
            }
        }

        public override void Break() {
            _finished = true;
        }

    }

}
