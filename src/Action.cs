using System;
using System.Collections;

using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Defines an atomic action block in a program.
    /// </summary>
    [HideInSelector]
    public abstract class Action : Block, IExecutable
    {
        /// <summary>
        /// The caption of the action.
        /// </summary>
        /// <returns>The caption string.</returns>
        public string caption
        {
            // Empty or null caption makes Skip fall back to the type name split at capitals.
            get { return _caption; }
            set { _caption = value; }
        }
        
        /// <summary>
        /// A flag to debug the current state of the program during playback.
        /// </summary>
        public bool breakpoint
        {
            get { return _breakpoint; }
            set { _breakpoint = value; }
        }
        
        /// <summary>
        /// Is this action independent from its container block?
        /// </summary>
        /// <value>Always returns <c>false</c>. An action is inherently dependent on its container block.</value>
        public sealed override bool independent
        {
            get { return false; }
        }

        /// <summary>
        /// Is this action designed to be executed from the editor level alone (having no dependencies between frames).
        /// </summary>
        /// <value>Returns <c>true</c> if this action can be executed from the editor level alone, otherwise it returns <c>false</c>.</value>
        public virtual bool immediate
        {
            get { return true; }
        }

        /// <summary>
        /// Has this action finished execution?
        /// </summary>
        /// <value>By default returns always <c>true</c>. It is expected to be overriden when the action spans through a longer execution time.</value>
        public virtual bool finished
        {
            get { return true; }
        }

        /// <summary>
        /// Is this action currently executing?
        /// </summary>
        /// <value>Returns <c>true</c> if the action is currently being executed.</value>
        public virtual bool executing
        {
            get 
            { 
                // Finished or immediate actions complete within the call that starts them, so they
                // never report as executing across frames.
                if (!enabledInEditor || finished || immediate)
                    return false;
                
                IExecutable parent = container as IExecutable;
                if (parent == null || !parent.executing)
                    return false;

                IActionContainer ac = container as IActionContainer;
                if (ac == null)
                    return false;
                
                // In a sequential container only the current action runs; in a non-sequential one
                // every action counts while the parent executes.
                if (ac.GetCurrentAction(false) != this && ac.sequential)
                    return false;

                return true;
            }
        }

        /// <summary>
		/// The execution count of the action.
		/// </summary>
		/// <value>An integer representing the number of times this action has been executed.</value>
		public int executionCount { get; internal set; }
		
        [SerializeField]
        string _caption;
        
		[SerializeField]
        bool _breakpoint;

        /// <summary>
        /// Unity calls this when the component is added; actions start disabled and hidden, and the
        /// reset flag is set before _OnReset so overrides can read it.
        /// </summary>
        void Reset()
        {
            HideInInspector();
            enabled = false;
            SetResetFlag();
            _OnReset();
        }

        /// <summary>
        /// Called when the action is loaded.
        /// </summary>
        internal override void _OnLoad()
        {
            // Play mode and builds always run OnExecute directly.
            _Execute = OnExecute;
            if (Application.isEditor)
            {
                // Looks up the delegate registered for this exact runtime type; the result is null
                // when none is registered or the entry is not an ExecutionDelegate.
                _Delegate = _delegates[GetType()] as ExecutionDelegate;
                if (!Application.isPlaying)
                {
                    // In Edit mode execution goes through OnDelegate, so editor-side handlers can
                    // stand in for runtime behaviour.
                    _Execute = OnDelegate;
                }
            }
            OnLoad();
        }
        
        internal _ExecutionDelegate _Execute;

        internal ExecutionDelegate _Delegate;

        /// <summary>
		/// Delegate for executing actions.
		/// </summary>
        public delegate void ExecutionDelegate(Action action);
        
        internal delegate void _ExecutionDelegate();
        
        static Hashtable _delegates = new Hashtable();
        
        /// <summary>
        /// Called when action executes.
        /// </summary>
        protected virtual void OnExecute() { }
        
        /// <summary>
        /// Called when action delegation executes.
        /// </summary>
        protected virtual void OnDelegate()
        {
            // Falls back to OnExecute when no editor delegate exists for this type.
            if (_Delegate != null)
            {
                _Delegate(this);
            }
            else
            {
                OnExecute();
            }
        }

        /// <summary>
        /// Delegate the execution of this action.
        /// </summary>
        /// <remarks>Calls the delegate registered for this action type, if any.</remarks>
        protected void Delegate()
        {
            if (_Delegate != null)
            {
                _Delegate(this);
            }
        }

        /// <summary>
        /// Skips the execution of this action outside Play Mode.
        /// </summary>
        protected void Skip()
        {
            // Works on a local copy so the stored caption is left unchanged.
            string caption = _caption;
            if (StringUtils.IsEmptyOrNull(caption))
            {
                caption = StringUtils.SplitCamelCase(GetType().Name);
            }
            
            Log.Warning("Skipping action '" + caption + "' : Not executable in Edit mode. ", gameObject);

            // Breakable actions are broken so their container does not wait on an action that will
            // never run.
            IBreakable breakableAction = this as IBreakable;
            if (breakableAction != null)
            {
                breakableAction.Break();
            }
        }
    }
}
