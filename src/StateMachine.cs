using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace GameFlow
{
  /// <summary>
  /// List of States where only a state (the current one) is executed at a time.
  /// </summary>
  [Help("en", "List of States where only a state (the current one) is executed at a time.")]
  [Help("es", "Lista de estados donde sólo un estado (el actual) es ejecutado en cada momento.")]
  [AddComponentMenu("")]
  public sealed class StateMachine : Block, IStateContainer
  {
    // Serialized fields.
    [SerializeField] private State _currentState;
    /// <summary>
    /// Order is significant: the first entry is the state chosen by OnLoad() and Execute().
    /// </summary>
    [SerializeField] private List<State> _states = new List<State>();
    [SerializeField] private string _id = "";
    
    // Private fields.
    private State _lastState;
    
    // Public properties.
    
    /// <summary>
    /// List of states in the machine.
    /// </summary>
    public List<State> states
    {
      get { return _states; }
    }

    /// <summary>
    /// Current state.
    /// </summary>
    /// <value>null or a member of states.</value>
    public State currentState
    {
      get { return _currentState; }
      set
      {
        // Null is always accepted and stops the machine, because executing requires a current
        // state.
        if (value == null)
        {
          _currentState = value;
          return;
        }

        // A state outside _states is rejected with a logged error and the current state stays
        // unchanged.
        if (!_states.Contains(value))
        {
          Log.Error(invalidState.ToString().Replace("%1", value.id).Replace("%2", id), gameObject);
        }
        else
        {
          _currentState = value;
        }
      }
    }

    /// <summary>
    /// Get or set the id of the state machine.
    /// </summary>
    /// <value>The unique natural-language identifier for the machine.</value>
    public string id
    {
      get { return _id; }
      set { _id = value; }
    }

    /// <summary>
    /// Is the state machine executing in this frame?
    /// </summary>
    public bool executing
    {
      // True as soon as any current state is set, even if that state has been broken but not yet
      // cleared.
      get { return rootEnabled && enabled && enabledInEditor && _currentState != null; }
    }
    
    /// <summary>
    /// Number of times Execute() has been called ignoring recursivity. Flow framework structure
    /// makes sure all executables reachable by an executable share the same execution count.
    /// </summary>
    public int executionCount { get; internal set; }
    
    // Inited in Unity.

    protected override void OnReset()
    {
      SetId();
    }

    private void SetId()
    {
      _id = _id == "" ? "State Machine" : _id;
    }

    protected override void OnUpgrade()
    {
      // Only blocks saved before v1.0 are migrated; enabledInEditor takes the old enabled flag
      // before the block moves to the flow.
      if (versionInt < VersionUtils.v10Int)
      {
        HideInInspector();
        SetId();  // If no key.
        enabledInEditor = enabled;
        Upgrader._GetUpgradeGameFlow(gameObject).AddBlock(this);
      }
    }
    
    // Inited in C#.

    protected override void OnLoad()
    {
      // Check if block is not in flow.
      if (OrphanityCheck()) return;
      
      // Load machine components.
      LoadStates();
      
      // Reset the machine.
      _currentState = _states.Count > 0 ? _states[0] : null;
      // The runtime enabled flag follows the editor switch so Update() runs only for machines
      // enabled in the editor.
      enabled = enabledInEditor;
    }

    private void LoadStates()
    {
      // Null entries are skipped, so a missing reference does not stop the other states from
      // loading.
      for (int k = 0; k < _states.Count; k++)
      {
        if (_states[k] != null) _states[k].Load();
      }
    }
    
    /// <summary>
    /// A state change is detected by comparing against _lastState; the new state is executed on the
    /// first frame it is seen, otherwise stepped.
    /// </summary>
    private void Update()
    {
      // Current state in an executing machine (otherwise, stuck or stopped)?
      if (_currentState != null && executing)
      {
        // Initial current state for step control.
        State lastState = _currentState;
        
        // Execute a new state (component by component).
        if (_lastState != _currentState)
        {
          // executionCount counts state entries, not frames.
          executionCount++;
          _currentState.Execute();
        }
        // Step a state already executing (the current state can have changed on executing).
        else
        {
          // Step() may change _currentState through Break() or an action.
          _currentState.Step();
        }
        
        // No more command execution after the change of status.
        if (_currentState != lastState) return;
      }
      
      // Remember current state.
      _lastState = _currentState;
    }
    
    // Public methods.

    public void Execute()
    {
      // Restarts from the first state; with no states the machine stays idle.
      _currentState = _states.Count > 0 ? _states[0] : null;
      _lastState = null;
      
      // Execute from inspector controls.
      enabledInEditor = true;
      enabled = enabledInEditor;
    }
    
    // Implement IEnumerable.
    
    public IEnumerator<Block> GetEnumerator()
    {
      List<Block> blocks = new List<Block>(GetStates().ToArray());
      return blocks.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }

    public bool Contains(Block block)
    {
      // Not a state.
      State state = block as State;
      if (state == null) return false;
      
      // Is child?
      return _states.Contains(state);
    }
    
    // Implement IStateContainer.

    public List<State> GetStates()
    {
      return _states;
    }

    public void AddState(State state)
    {
      ContainerUtils.AddState(this, state);
    }

    public void InsertState(State state, int index)
    {
      ContainerUtils.InsertState(this, state, index);
    }

    public State AddState(string id = "")
    {
      return ContainerUtils.AddState(this, id);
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
      return "State Machine";
    }
    
    public bool AcceptsRename()
    {
      return true;
    }

    // Messages.

    private static LocalizedString invalidState = LocalizedString.Create()
      .Add("en", "The specified State '%1' does not belong to State Machine '%2'.")
      .Add("es", "El estado especificado '%1' no pertenece a la máquina de estados '%2'.");
  }
}
