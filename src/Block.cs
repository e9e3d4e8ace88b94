/*
 * Base component for every flow block. It keeps the inspector foldout and enable flags and links
 * each block to the Object that contains it. Load, Prepare and Setup each call an internal virtual
 * step, and that step calls a protected hook; library subclasses override the internal step to do
 * their own work around the hook. Load also registers the block first.
 */
using UnityEngine;
using UnityEngine.Serialization;
using GameFlow.VersionControl;

namespace GameFlow
{
	public abstract class Block : BaseBehaviour, IHidden
	{
		[SerializeField] private bool _drawSeparator;
		[FormerlySerializedAs("foldout")][SerializeField] private bool _foldout = true;
		[HideInInspector] public Object container;
		[HideInInspector] public ScriptableObject editor;
		[HideInInspector] public bool enabledInEditor = true;
		private GFBehaviour _rootContainer;

		protected Block() {}
		
		public virtual  bool independent { get { return true; } }
		public bool collapsed { get { return !_foldout; } }

		/// <summary>
		/// Climbs while the container is itself a Block and returns the topmost such block. A block
		/// whose container is not a Block returns itself.
		/// </summary>
		public Block rootBlock
		{
			get
			{
				var block = this as Block;
				while (block != null && block.container as Block != null)
					block = block.container as Block;
				return block;
			}
		}

		/// <summary>
		/// Looked up through GetGameFlow on first use and cached. A null result is not cached, so
		/// the lookup repeats until it finds one.
		/// </summary>
		protected GFBehaviour rootContainer
		{
			get
			{
				if (_rootContainer == null)
					_rootContainer = gameObject.GetGameFlow();
				return _rootContainer;
			}
		}
		
		public bool rootEnabled { get { return rootContainer != null ? rootContainer.enabled : false; } }

		private void Reset()
		{
			SetResetFlag();
			HideInInspector();
			_OnReset();
		}

		private void OnValidate()
		{
			HideInInspector();
		}

		/// <summary>
		/// OnUpgrade runs only when the stored version number is older than the plugin's. The
		/// plugin version is then stamped, so later calls do nothing.
		/// </summary>
		internal void _Upgrade()
		{
			if (versionInt < Plugin.versionInt)
			{
				OnUpgrade();
				version = Plugin.version;
			}
		}

		protected virtual void OnUpgrade()
		{}

		public void Load()
		{
			Blocks.RegisterBlock(this);
			_OnLoad();
		}

		internal virtual void _OnLoad()
		{ OnLoad(); }
		
		protected virtual void OnLoad()
		{}

		public void Prepare()
		{
			_OnPrepare();
		}

		internal virtual void _OnPrepare()
		{ OnPrepare(); }
		
		protected virtual void OnPrepare()
		{}

		public void Setup()
		{
			_OnSetup();
		}

		internal virtual void _OnSetup()
		{ OnSetup(); }
		
		protected virtual void OnSetup()
		{}
		
		protected void Collapse()
		{
			_foldout = false;
		}

		protected void Expand()
		{
			_foldout = true;
		}
		
		/// <summary>
		/// Destroys this component when no root container exists and returns true, so the caller
		/// can abandon its own load step.
		/// </summary>
		protected bool OrphanityCheck()
		{
			if (rootContainer == null)
			{
				Destroy(this);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Keeps the runtime flag and the serialized editor flag in step.
		/// </summary>
		public virtual void SetEnabled(bool enabled)
		{
			this.enabled = enabled;
			enabledInEditor = enabled;
		}
	}
}
