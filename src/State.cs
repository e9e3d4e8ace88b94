using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace GameFlow
{
  /// <summary>
  /// Group of actions that are executed as a whole unit.
  /// </summary>
  [AddComponentMenu("")]
  public sealed class State : Block, IActionContainer
  {
    // Serialized fields.
    [SerializeField] private string _id = "";
    /// <summary>
    /// Serialized list shared by reference with the Sequence built in OnLoad(), so edits made here
    /// are seen by that sequence without rebuilding it.
    /// </summary>
    [SerializeField] private List<Action> _actions = new List<Action>();
    
    // Internal vars.
    private Sequence _sequence;
    /// <summary>
    /// Set by Break() and cleared only by Execute(); while true, Step() does nothing and
    /// GetCurrentAction() returns null.
    /// </summary>
    private bool _finished;
    
    // Public properties.
    
    /// <summary>
    /// Free and unique name to reference the state.
    /// </summary>
    public string id
    {
      get { return _id; }
      set { _id = value; }
    }

    /// <summary>
    /// Is the state executable without dependence of its container?
    /// </summary>
    public override bool independent
    {
      get { return false; }
    }

    /// <summary>
    /// Is the state an action sequence that can be stepped?
    /// </summary>
    public bool sequential
    {
      get { return true; }
    }

    /// <summary>
    /// Is the state executing in the current frame?
    /// 
    /// Also tells if the state has begun to be executed. The execution start is given by Execute(),
    /// while the execution end is given by Break(). When reading this value in states external to
    /// the states machine, check it before Execute() or after Break() if necessary.
    /// </summary>
    public bool executing
    {
      // All three checks are needed: a finished state reports false even while the machine still
      // names it as current, because Break() may run on a state that is not current.
      get
      {
        // Non active or out of state?
        if (!(rootEnabled && enabledInEditor && !_finished)) return false;
        
        // Not in state machine or machine not executing?
        StateMachine stateMachine = container as StateMachine;
        if (stateMachine == null || !stateMachine.executing) return false;
        
        // Current state?
        return stateMachine.currentState == this;
      }
    }

    /// <summary>
    /// Number of times Execute() has been called ignoring recursivity. Flow framework structure
    /// makes sure all executables reachable by an executable share the same execution count.
    /// </summary>
    public int executionCount { get; internal set; }

    /// <summary>
    /// State machine container (null if not exists).
    /// </summary>
    public StateMachine stateMachine
    {
      get { return container as StateMachine; }
    }
    
    // Inited in Unity.

    protected override void OnReset()
    {
      // Disable to avoid interfering with state machine.
      enabled = false;
      
      // Assign an id (no clone state can be reset).
      if (_id == "") _id = "State";
    }

    // Upgrading not needed yet: OnUpgrade().
    
    // Inited in C#.

    protected override void OnLoad()
    {
      // Disable to avoid interfering with machine.
      enabled = false;
      
      // Cache components.
      _sequence = new Sequence(_actions);
    }
    
    protected override void OnPrepare()
    {
      // Prepare components.
      _sequence.Prepare();
    }

    // Public methods.

    /// <summary>
    /// Start the execution of the state incrementing the execution count and clearing the enter
    /// times of the actions in the state.
    /// </summary>
    /// <remarks>
    /// This method is called by the state machine container, setting the current state before on
    /// execution start (when the current state is changed).
    /// </remarks>
    public void Execute()
    {
      // Order matters: counts are bumped and reset and the sequence rewound before _finished is
      // cleared, so the first Step() runs from the first enabled action.
      executionCount++;
      ActionUtils.ResetExecutionCounts(_actions);
      _sequence.FirstEnabledAction();
      _finished = false;
      Step();
    }
    
    /// <summary>
    /// Step the sequence of actions of the state, removing last state is sequence finished or the
    /// state has been explicitly broken.
    /// 
    /// Note that the state is not reset when is is broken (Break()). This means that if something
    /// sets the state machine current state to this state after breaking, the execution will be
    /// restarted (or continued in the case that Execute() is not called in between.
    /// </summary>
    /// <remarks>
    /// The sequence of actions will be stepped as much as possible. So, an action can enter, exit
    /// and/or execute multiple times in a frame. The loop will break if an action returns false in
    /// the call to its Execute() method.
    /// </remarks>
    public void Step()
    {
      // If State has finished do nothing.
      if (_finished || _sequence == null) return;
      
      // Loop until the sequence reports an exit; when the sequence ends the state is broken.
      bool exit = false;
      while (!exit)
      {
        // Step sequence.
        exit = _sequence.Step(false);
        
        // Breakpoint (need to act also on singlestep).
        if (_sequence.breakpoint && !ProgramExecutor.executing)
        {
          // Execution paused by the action.
          EditorUtils.SelectGameObject(gameObject);
          // Breakpoints are skipped while ProgramExecutor.executing is true; otherwise the editor
          // pauses and the frame's stepping stops with the action still current.
          EditorUtils.PauseEditor();
          break;
        }
        
        // Step not executed (new action or return).
        if (_finished) break;
        
        // Finished (current action is null).
        if (exit && _sequence.finished) Break();
      }
    }

    /// <summary>
    /// Break the execution of the state setting it as finished and setting the current state to
    /// null (actually, if current state is this state to null). This method stops the execution
    /// process as if the sequence of commands had ended.
    /// </summary>
    public void Break()
    {
      // Only this flag marks the state finished; the sequence position is kept, so a later Step()
      // without Execute() continues from where it stopped.
      _finished = true;
      StateMachine stateMachine = container as StateMachine;
      // Clearing the machine's current state makes the machine stop executing on its next
      // Update().
      if (stateMachine != null && stateMachine.currentState == this) stateMachine.currentState = null;
    }

    /// <summary>
    /// Get the current action being executed or null if the state is not executing or has finished.
    /// </summary>
    /// <param name="recursive">Should search also the current sub-action?</param>
    /// <returns>The current action or sub-action or null if not currently executed.</returns>
    public Action GetCurrentAction(bool recursive = false)
    {
      // A null _sequence means OnLoad() has not run yet.
      Action action = _sequence != null && !_finished ? _sequence.currentAction : null;
      return ActionUtils.GetCurrentAction(action, recursive);
    }
    
    // Implement IEnumerable.

    public IEnumerator<Block> GetEnumerator()
    {
      // Returns an enumerator over a copy, so the action list may change while enumerating.
      List<Block> blocks = new List<Block>(GetActions().ToArray());
      return blocks.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }

    public bool Contains(Block block)
    {
      // Not an action.
      Action action = block as Action;
      if (action == null) return false;
      
      // Is in state?
      return _actions.Contains(action);
    }

    // Implement IActionContainer.

    public List<Action> GetActions(int sectionIndex = 0)
    {
      return _actions;
    }

    public int GetActionCount(int sectionIndex = 0)
    {
      // May differ from _actions.Count; the count comes from ActionUtils, not from the list.
      return ActionUtils.GetActionCount(this);
    }

    public int GetActionSectionsCount()
    {
      // A state always has a single section; sectionIndex arguments are ignored by GetActions().
      return 1;
    }

    public void AddAction(Action action, int sectionIndex = 0)
    {
      ContainerUtils.AddAction(this, action, sectionIndex);
    }

    public void InsertAction(Action action, int sectionIndex, int index)
    {
      ContainerUtils.InsertAction(this, action, sectionIndex, index);
    }

    public void InsertAction(Action action, int index)
    {
      ContainerUtils.InsertAction(this, action, index);
    }

    public T AddAction<T>(string caption = "", int sectionIndex = 0) where T : Action
    {
      return ContainerUtils.AddAction<T>(this, caption, sectionIndex);
    }

    public T AddAction<T>(int sectionIndex) where T : Action
    {
      return ContainerUtils.AddAction<T>(this, sectionIndex);
    }

    // Implement IIdentifiable.

    public string GetIdForControls()
    {
      return _id;
    }

    public string GetIdForSelectors()
    {
      return _id;
    }

    public string GetTypeForSelectors()
    {
      return "State";
    }

    public bool AcceptsRename()
    {
      return true;
    }
    
    // Other methods.

    public override string ToString()
    {
      // Example output: "Player<Idle> (GameFlow.State)".
      return string.Format("{0}<{1}> ({2})", gameObject.name, _id, GetType().FullName);
    }
  }
}
