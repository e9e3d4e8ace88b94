/*
 * Steps through a list of actions one at a time, skipping null or editor-disabled ones. _current
 * indexes the running action and equals the count once finished. _last remembers which action
 * already had Setup, so Setup runs once each time an action is entered. The constructor loads each
 * action, Prepare prepares them, and FirstEnabledAction restarts the sequence before Step is
 * called repeatedly.
 */
namespace GameFlow {
  using System.Collections.Generic;


  internal class Sequence {

    public delegate bool SequenceDelegate();

    List<Action> _actions;
    int _current;
    int _last = -1;

    public Sequence(List<Action> actions) {
      _actions = actions;

      for (int i = 0; i < _actions.Count; i++) {
        if (_actions[i] != null)
          _actions[i].Load();
      }
    }

    public void Prepare() {
      for (int i = 0; i < _actions.Count; i++) {
        if (_actions[i] != null)
          _actions[i].Prepare();
      }
    }

    public void FirstEnabledAction() {
      _last = -1;
      NextEnabledActionFrom(0);
      breakpoint = false;
    }

    void NextEnabledActionFrom(int index) {
      // Clamping makes an index past the end land on the count, which reads as finished.
      int i = index < _actions.Count ? index : _actions.Count;
      for (; i < _actions.Count; ++i) {
        if (_actions[i] != null && _actions[i].enabledInEditor)
          break;
      }
      _current = i;
      breakpoint = false;
    }

    public void NextEnabledAction() {
      NextEnabledActionFrom(_current + 1);
    }

    public Action currentAction {
      get {
        return _current < _actions.Count ? _actions[_current] : null;
      }
    }

    public bool finished {
      get { return _current == _actions.Count; }
    }

    public bool breakpoint {
      get;
      internal set;
    }

    /// <summary>
    /// Returns false only when the current action finished, another enabled action follows and
    /// Execution.yield is off, so a caller may run the next action at once; true means stop for
    /// now.
    /// </summary>
    public bool Step(bool ignoreBreakpoint) {
      Action action = currentAction;
      while (action == null || !action.enabledInEditor) {
        NextEnabledAction();
        if (finished)
          return true;
        action = currentAction;
      }

      if (_current != _last) {
        // In the editor, the first arrival at a breakpoint action sets breakpoint and returns
        // without Setup; the next call finds breakpoint already true and goes on.
        bool suspended = !ignoreBreakpoint && UnityEngine.Application.isEditor && action.breakpoint && !breakpoint;
        if (suspended) {
          breakpoint = true;
          return true;
        }

        action.Setup();

        breakpoint = false;
        _last = _current;
      }
      action._Execute();
      action.executionCount++;

      if (action.finished) {
        NextEnabledAction();
        if (finished) {
          return true;
        }
        else if (Execution.yield)
          return true;
        return false;
      }
      return true;
    }

    public void Break() {
      _current = _actions.Count;
      breakpoint = false;
    }
  }
}
