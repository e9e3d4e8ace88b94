using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace GameFlow {
/// <summary>
/// Sequence of actions that can be executed on demand or after an event.
/// </summary>
[Help("en", "Sequence of actions that can be executed on demand or after an event.")]
[Help("es", "Secuencia de acciones que puede ser ejecutada bajo demanda o tras un evento.")]
[AddComponentMenu("")]
public class Program : Block, IActionContainer, IParameterContainer, IExecutable, IBreakable, IInspectionable, IIdentifiable, IEventDispatcher
{
	[SerializeField] private bool _showParameters;
	[SerializeField] private bool _ignorePause;

	[SerializeField]
	private string _id="";

	[SerializeField]
	private List<Action> _actions=new List<Action>();

	[SerializeField]
	private List<Parameter> _parameters=new List<Parameter>();

	[SerializeField]
	private bool _showSettings=true;

	[SerializeField]
	private bool _actionsFoldout=true;

	/// <summary>
	/// Null until _InitSequence runs; Execute and Step refuse to run before that.
	/// </summary>
	private Sequence _sequence;
	/// <summary>
	/// Set by Execute and consumed by the next Step, which resets the actions and restarts from the
	/// first enabled one.
	/// </summary>
	private bool _restart;

	/// <summary>
	/// Per-instance listeners, notified before the global ProgramFinishEvent listeners.
	/// </summary>
	private List<IEventListener> _finishListeners=new List<IEventListener>();

	/// <summary>
	/// Unique ID of this program.
	/// </summary>
	public string id { get { return _id; } set { _id=value; } }

	/// <summary>
	/// Determines if this program ignores game pause.
	/// </summary>
	public bool ignorePause { get{ return _ignorePause; } set { _ignorePause = value; } }

	/// <summary>
	/// Determines if this program has finished its execution.
	/// </summary>
	public bool finished { get; private set; }

	/// <summary>
	/// Overwrite and return true if you want the program instance to
	/// be destroyed after its execution.
	/// </summary>
	/// <value><c>true</c> if ephemeral; otherwise, <c>false</c>.</value>
	public virtual bool ephemeral { get { return false; } }

	/// <summary>
	/// Overwrite and return true for cyclic programs. 
	/// Useful for some object behaviours (e.g. guard behaviour).
	/// </summary>
	/// <value><c>true</c> if cyclic; otherwise, <c>false</c>.</value>
	public virtual bool cyclic { get { return false; } }

	/// <summary>
	/// Execution count.
	/// Number of times this program has already been executed.
	/// </summary>
	/// <value>Execution count.</value>
	public int executionCount { get; internal set; }

	internal override void _OnReset() {
		SetId ();
		enabled = false;
		OnReset();
	}

	private void SetId() {
		// Only an empty id is replaced, so a user-set id survives a reset.
		_id = _id == "" ? GetDefaultId () : _id;
	}

	/// <summary>
	/// Gets the default identifier.
	/// </summary>
	/// <returns>The default identifier.</returns>
	public virtual string GetDefaultId() {
		return StringUtils.SplitCamelCase (GetType ().Name);
	}

	/// <summary>
	/// This is for internal use, you should not use this method.
	/// </summary>
	protected override void OnUpgrade() {
		// Runs once for data saved before version 1.0: it carries the old enabled flag into
		// enabledInEditor and registers the program with the upgrade GameFlow.
		if (versionInt < VersionUtils.v10Int) {
			SetId ();
			HideInInspector ();
			enabledInEditor = enabled;
			enabled = true;

			// dans les version precedentes, les programmes non cycliques
			// etait affiches par default dans l'editeur
			if (cyclic) {
				// note: les programmes cycliques n'ont pas de settings partieculiers,
				// on les affiche donc directement (pour eviter d'avoir un item inutile
				// dans la liste deroulante)
				_showSettings=false;
			}

			GFBehaviour gameFlow = Upgrader._GetUpgradeGameFlow (gameObject);
			gameFlow.AddBlock (this);
		}
	}


	internal override void _OnLoad() {
		// Programs found orphaned skip loading, which leaves _sequence null.
		if (OrphanityCheck ()) {
			return;
		}
		_InitSequence ();
		// A plain Program never auto-runs from Update and needs Execute; subclasses start
		// according to their editor flag.
		enabled = GetType() == typeof(Program) ? false : enabledInEditor;
		OnLoad ();
	}

	internal void _InitSequence() {
		_sequence = new Sequence(_actions);
	}

	internal override void _OnPrepare() {
		// Requires _InitSequence to have run first, or _sequence is null here.
		_sequence.Prepare();
		OnPrepare();
	}

	/// <summary>
	/// Determines whether this instance is executing.
	/// </summary>
	/// <returns><c>true</c> if this instance is executing; otherwise, <c>false</c>.</returns>
	public bool executing {
		get {
			bool socketEnabled = _sequence!=null && this.rootEnabled && this.enabled && this.enabledInEditor;
			// A cyclic program still counts as executing after it finishes.
			return socketEnabled && (!finished || cyclic);
		}
	}

	/// <summary>
	/// Execute this program.
	/// </summary>
	public void Execute() {
		if (_sequence == null) {
			Log.Warning ("Program '" + this + "' not loaded. Use the Load() method before executing.");
			return;
		}

		// Setting _restart makes the following Step reset the action counts and rewind the
		// sequence.
		_restart = true;
		enabled = true;
		enabledInEditor = true;

		// OnSetup runs once, inside Step's restart branch.
		if (rootEnabled) {
			Step (ignorePause);
		}
	}

	private void Update () {
		// Update is skipped for disabled components, so a finished non-cyclic program stops being
		// stepped once Finish disables it.
		if (!enabledInEditor || !this.rootEnabled) {
			return;
		}
		Step (ignorePause);
	}

	/// <summary>
	/// Executes the program step by step (can be called at each frame).
	/// </summary>
	/// <param name="ignorePause">If set to <c>true</c> ignore pause.</param>
	public void Step (bool ignorePause=false) {
		if (_sequence == null) {
			return;
		}

		// restarts if necessary
		if (_restart) {
			OnSetup ();
			ActionUtils.ResetExecutionCounts (_actions);
			_sequence.FirstEnabledAction ();

			// An empty sequence, or one with no enabled action, finishes right after the restart.
			finished = _sequence.finished;
			_restart = false;
		}

		if (finished) {
			return;
		}

		// A paused game holds the program in place; it continues on the first unpaused Step.
		if (!ignorePause && Game.paused) {
			return;
		}

		Execution.yield = false;
		// Read by the actions during this step to decide whether the next action waits for the
		// next frame.
		Execution.loopInNextFrame = LoopInNextFrame ();

		bool next=false;

		// Steps through actions in one frame until one reports completion, a breakpoint is hit,
		// the game pauses, or the program finishes.
		while (!next) {
			next = _sequence.Step (false);

			// stop (e.g. for pausing the editor if breakpoint is reached)
			if (_sequence.breakpoint && !ProgramExecutor.executing) {
				EditorUtils.SelectGameObject (gameObject);
				EditorUtils.PauseEditor ();
				break;
			}

			// finished can also be set during the step, through Break or Finish called by an
			// action; Finish has then already run.
			if (finished) {
				return;
			}
			if (!ignorePause && Game.paused) {
				break;
			}
			if (!next) {
				continue;
			}
			finished = _sequence.finished;
		}

		if (finished) {
			Finish();
		}
	}

	/// <summary>
	/// Finishes this program.
	/// </summary>
	public void Finish () {
		// Listeners see finished as already true.
		finished = true;

		if (WillFireEventOnProgramFinished ()) {
			ProgramFinishEvent e = new ProgramFinishEvent (this);
			// Per-program listeners are notified first, then the global listeners.
			e.DispatchTo (_finishListeners);
			e.DispatchToAll ();
		}

		// Cyclic programs stay enabled and their execution count is not increased.
		if (!cyclic) {
			enabled = false;
			executionCount++;
		}
	}

	/// <summary>
	/// Breaks this program (ie. finishes it).
	/// </summary>
	public virtual void Break () {
		Finish ();
	}

	/// <summary>
	/// Gets the current action of this program.
	/// </summary>
	/// <returns>The current action.</returns>
	/// <param name="recursive">If set to <c>true</c> get the current sub-action.</param>
	public Action GetCurrentAction(bool recursive=false) {
		Action action;
	
		action = (_sequence!=null && !finished) ? _sequence.currentAction : null;
		return ActionUtils.GetCurrentAction (action, recursive);
	}

	/// <summary>
	/// Return true if next action will be executed in next frame.
	/// Return false to execute next action immediately.
	/// </summary>
	/// <returns><c>true</c>, if in next frame, <c>false</c> otherwise.</returns>
	protected virtual bool LoopInNextFrame () {
		return true;
	}

	/// <summary>
	/// Set whether this program is enabled or not.
	/// </summary>
	/// <param name="enabled">If set to <c>true</c> program will be enabled.</param>
	public override void SetEnabled (bool enabled) {
		this.enabled = GetType() == typeof(Program) ? false : enabled;
		this.enabledInEditor = enabled;
	}

	/// <summary>
	/// Determines whether this instance will fire event on program finished.
	/// </summary>
	/// <returns><c>true</c> if this instance will fire event on program finished; otherwise, <c>false</c>.</returns>
	protected virtual bool WillFireEventOnProgramFinished () {
		return true;
	}

	/// <summary>
	/// Adds a listener for a specific type of event.
	/// </summary>
	/// <param name="listener">Listener.</param>
	/// <param name="eventType">Type of event.</param>
	public void AddListener (IEventListener listener, Type eventType) {
		// Only ProgramFinishEvent is supported, and duplicates are ignored.
		if (eventType == typeof(ProgramFinishEvent) && !_finishListeners.Contains(listener)) {
			_finishListeners.Add (listener);
		}
	}
	/// <summary>
	/// Removes a listener for a specific type of event.
	/// </summary>
	/// <param name="listener">Listener.</param>
	/// <param name="eventType">Type of event.</param>
	public void RemoveListener (IEventListener listener, Type eventType) {
		if (eventType == typeof(ProgramFinishEvent) && _finishListeners.Contains(listener)) {
			_finishListeners.Remove (listener);
		}
	}

	/// <summary>
	/// This is for internal use, you should not use this method.
	/// </summary>
	/// <returns>The enumerator.</returns>
	public new IEnumerator<Block> GetEnumerator () {
		// Enumerates a copy of section 0's actions only.
		List<Block> copy = new List<Block> (GetActions(0).ToArray());
		return copy.GetEnumerator ();
	}

	IEnumerator IEnumerable.GetEnumerator() {
		return this.GetEnumerator();
	}

	/// <summary>
	/// This is for internal use, you should not use this method.
	/// </summary>
	/// <returns><c>true</c> if containsthe specified block; otherwise, <c>false</c>.</returns>
	/// <param name="block">Block.</param>
	public virtual bool Contains(Block block) {
		Action action = block as Action;
		if (action != null) {
			return _actions.Contains (action);
		}
		return false;
	}

	/// <summary>
	/// Gets the actions.
	/// </summary>
	/// <returns>The actions.</returns>
	/// <param name="sectionIndex">Section index.</param>
	public virtual List<Action> GetActions(int sectionIndex=0) {
		return _actions;
	}

	/// <summary>
	/// Gets the number of actions.
	/// </summary>
	/// <returns>The action count.</returns>
	/// <param name="sectionIndex">Section index.</param>
	public virtual int GetActionCount(int sectionIndex=0) {
		// Counts nested actions recursively, so a program with 2 actions where one contains 3
		// gives 5.
		int count = _actions.Count;
		foreach (Action action in _actions) {
			if (action is IActionContainer) {
				count += ActionUtils.GetActionCount (action as IActionContainer);
			}
		}
		return count;
	}

	/// <summary>
	/// Gets the block section count.
	/// </summary>
	/// <returns>The block section count.</returns>
	public virtual int GetActionSectionsCount () {
		return 1;
	}

	/// <summary>
	/// This is for internal use, you should not use this property.
	/// </summary>
	/// <value><c>true</c> if sequential; otherwise, <c>false</c>.</value>
	public bool sequential {
		get {
			return true;
		}
	}

	// IActionContainer

	/// <summary>
	/// Adds an action.
	/// </summary>
	/// <param name="action">Action.</param>
	/// <param name="sectionIndex">Section index.</param>
	public void AddAction(Action action, int sectionIndex=0) {
		ContainerUtils.AddAction (this, action, sectionIndex);
	}

	/// <summary>
	/// Inserts the action.
	/// </summary>
	/// <param name="action">Action.</param>
	/// <param name="sectionIndex">Section index.</param>
	/// <param name="index">Index.</param>
	public void InsertAction(Action action, int sectionIndex, int index) {
		ContainerUtils.InsertAction (this, action, sectionIndex, index);
	}

	/// <summary>
	/// Inserts the action.
	/// </summary>
	/// <param name="action">Action.</param>
	/// <param name="index">Index.</param>
	public void InsertAction(Action action, int index) {
		ContainerUtils.InsertAction (this, action, index);
	}

	/// <summary>
	/// Adds an action.
	/// </summary>
	/// <returns>The action.</returns>
	/// <param name="caption">Caption.</param>
	/// <param name="sectionIndex">Section index.</param>
	/// <typeparam name="T">The 1st type parameter.</typeparam>
	public T AddAction<T>(string caption="", int sectionIndex=0) where T: Action {
		return ContainerUtils.AddAction<T>(this, caption, sectionIndex);
	}

	/// <summary>
	/// Adds an action.
	/// </summary>
	/// <returns>The action.</returns>
	/// <param name="sectionIndex">Section index.</param>
	/// <typeparam name="T">The 1st type parameter.</typeparam>
	public T AddAction<T>(int sectionIndex)  where T: Action {
		return ContainerUtils.AddAction<T>(this, sectionIndex);
	}

	// IParameterContainer

	/// <summary>
	/// Gets the parameters.
	/// </summary>
	/// <returns>The parameters.</returns>
	public virtual List<Parameter> GetParameters() {
		return _parameters;
	}

	/// <summary>
	/// Gets the parameter.
	/// </summary>
	/// <returns>The parameter.</returns>
	/// <param name="id">Unique identifier of parameter.</param>
	public Parameter GetParameter(string id) {
		foreach (Parameter parameter in GetParameters()) {
			// Matches ids case-sensitively and returns the first match; null entries are skipped.
			if (parameter != null && parameter.id.Equals (id)) {
				return parameter;
			}
		}
		return null;
	}

	/// <summary>
	/// This is for internal use, you should not use this method.
	/// </summary>
	/// <returns>String to show in Anchor Controls.</returns>
	public virtual string GetIdForControls() {
		return _id;
	}

	/// <summary>
	/// This is for internal use, you should not use this method.
	/// </summary>
	/// <returns>String to show in Selectors menus.</returns>
	public virtual string GetIdForSelectors() {
		return _id;
	}

	/// <summary>
	/// This is for internal use, you should not use this method.
	/// </summary>
	/// <returns>String to show in Selectors menus.</returns>
	public virtual string GetTypeForSelectors() {
		return "Program";
	}

	/// <summary>
	/// This is for internal use, you should not use this method.
	/// </summary>
	/// <returns><c>true</c> if this instance accepts rename; otherwise, <c>false</c>.</returns>
	public virtual bool AcceptsRename () {
		return true;
	}

	/// <summary>
	/// No longer used, you should not use this method.
	/// Hides the settings of this program.
	/// </summary>
	protected void HideSettings() {
		_showSettings = false;
	}

	/// <summary>
	/// Displayed in Editor instead of toString().
	/// </summary>
	public override string ToString() {
		// Builds a string like "Player<Jump> (GameFlow.Program)".
		return string.Format ("{0}<{1}> ({2})", gameObject.name, _id, GetType().FullName);
	}
}
}
