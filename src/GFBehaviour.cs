using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

#pragma warning disable 0168, 0414

namespace GameFlow {
/// <summary>
/// Abstract base class for MonoBehaviours that can receive Blocks.
/// </summary>
[DisallowMultipleComponent, HideInSelector]
public abstract class GFBehaviour : BaseBehaviour, IBlockContainer
{
	/// <summary>
	/// Mode for displaying a GFBehaviour's settings in editor.
	/// </summary>
	public enum DisplayMode {
		/// <summary>Display Blocks (DEFAULT).</summary>
		Blocks=0,
		/// <summary>Display Gamefabs.</summary>
		Gamefab=1,
		/// <summary>Display utility settings.</summary>
		Utility=2,
	};

	/// <summary>
	/// Maximal size of this GameFlow window.
	/// </summary>
	public static readonly Vector2 MAX_SIZE = new Vector2 (600, 400);

#pragma warning disable 1591
	[HideInInspector]
	public ScriptableObject editor;
	[SerializeField, HideInInspector]
	private bool _showSettings;
	[SerializeField, HideInInspector]
	private DisplayMode _displayMode;
#pragma warning restore 1591

	[SerializeField, HideInInspector]
	private List<Block> _blocks = new List<Block> ();

	[SerializeField, HideInInspector]
	private string _windowTitle="GameFlow";
	[SerializeField, HideInInspector]
	private Vector2 _windowMinSize = new Vector2 (240, 64);
	[SerializeField, HideInInspector]
	private Vector2 _windowMaxSize = MAX_SIZE;

	/// <summary>
	/// Display mode used for showing the GFBehaviour settings.
	/// </summary>
	public DisplayMode displayMode { get { return _displayMode; } }

	/// <summary>
	/// Title of the GameFlow Window (used only if UNITY_EDITOR is defined).
	/// </summary>
	public string windowTitle { get { return _windowTitle; } }

	/// <summary>
	/// Minimal size of this GameFlow window (used only if UNITY_EDITOR is defined).
	/// </summary>
	public Vector2 windowMinSize { get { return _windowMinSize; } }

	/// <summary>
	/// Maximal size of this GameFlow window  (used only if UNITY_EDITOR is defined).
	/// </summary>
	public Vector2 windowMaxSize { get { return _windowMaxSize; } }

	/// <summary>
	/// Picks the Gamefab display when the object carries a Description or any non-private
	/// Parameter; otherwise the stored display mode is left unchanged.
	/// </summary>
	internal void Upgrade() {
		Description f;
		f = gameObject.GetComponent<Description> ();
		if (f != null) {
			_displayMode = DisplayMode.Gamefab;
			return;
		}

		// Null entries are skipped, and the loop stops at the first public parameter, since one is
		// enough to switch the mode.
		Parameter[] parameters = gameObject.GetComponents<Parameter> ();
		for (int i=0; i<parameters.Length; i++) {
			if (parameters[i]!=null && !parameters[i].isPrivate) {
				_displayMode = DisplayMode.Gamefab;
				break;
			}
		}

		return;
	}

	/// <summary>
	/// This function is called by GameFlow during initialization.
	/// </summary>
	protected virtual void OnInit() {}

	/// <summary>
	/// Start is called before the first frame update.
	/// </summary>
	private void Start() {
		PrepareBlocks ();
	}

	/// <summary>
	/// Only independent blocks are prepared here; dependent blocks are left to their owners.
	/// </summary>
	protected void PrepareBlocks() {
		Block[] blocks = this.gameObject.GetComponents<Block> ();
		for (int i = 0; i < blocks.Length; i++) {
			if (blocks[i] != null  && blocks[i].independent) {
				blocks[i].Prepare ();
			}
		}
	}

	/// <summary>
	/// Unselected drawing is skipped while the object is selected, so gizmos are drawn once through
	/// the selected pass instead of twice.
	/// </summary>
	protected void DrawGizmos(bool selected) {
		if (!enabled)
			return;
		if (!selected && HierarchyUtils.SelectionContains (gameObject))
			return;

		List<Block> blocks = GetBlocks();
		for (int i = 0; i < blocks.Count; i++) {
			Block block = blocks [i];
			if (block != null && block.enabledInEditor && block.independent) {
				IDrawable drawable = block as IDrawable;
				if (drawable != null) {
					drawable.DrawGizmos (selected);
				}
			}
		}
	}

	/// <summary>
	/// Gets an enumerator on this block container's blocks.
	/// </summary>
	/// <returns>The enumerator.</returns>
	public IEnumerator<Block> GetEnumerator () {
		// Enumerates a snapshot, so blocks can be added or removed during iteration without
		// invalidating the enumerator.
		List<Block> copy = new List<Block> (_blocks.ToArray());
		return copy.GetEnumerator ();
	}

	IEnumerator IEnumerable.GetEnumerator() {
		return this.GetEnumerator();
	}

	// IBlockContainer

	/// <summary>
	/// Determines if this contains the specified block.
	/// </summary>
	/// <returns><c>true</c> if this contains the specified block; otherwise, <c>false</c>.</returns>
	/// <param name="block">Block.</param>
	public virtual bool Contains(Block block) {
		return _blocks.Contains (block);
	}

	/// <summary>
	/// Gets this block container's blocks.
	/// </summary>
	/// <returns>The blocks.</returns>
	public List<Block> GetBlocks() {
		return _blocks;
	}

	/// <summary>
	/// Add the specified block.
	/// </summary>
	/// <param name="block">Block.</param>
	public void AddBlock(Block block) {
		// Null and non-independent blocks are ignored, so only independent blocks ever enter the
		// list.
		if (block == null || !block.independent) {
			return;
		}

		// The container is assigned before the duplicate check, so re-adding an existing block
		// still re-parents it without creating a second entry.
		block.container = this;

		if (Contains (block)) {
			return;
		}

		_blocks.Add (block);
		SetDirty (true);
	}

	public void InsertBlock(Block block, int index) {
		if (block == null || !block.independent) {
			return;
		}

		block.container = this;

		if (Contains (block)) {
			return;
		}

		// Index must lie within 0 to Count, or List.Insert throws.
		_blocks.Insert (index, block);
		SetDirty (true);
	}

	/// <summary>
	/// Removes the specified block.
	/// </summary>
	/// <param name="block">Block.</param>
	public void RemoveBlock(Block block) {
		if (block == null || !block.independent) {
			return;
		}

		// Marks dirty even when the block was not in the list.
		_blocks.Remove (block);
		SetDirty (true);
	}

	/// <summary>
	/// Creates the block on this game object; if the created block is not independent, it is
	/// returned but not added to the list.
	/// </summary>
	public T AddBlock<T>() where T: Block {
		T t = BlockFactory.CreateBlock<T> (this.gameObject);
		this.AddBlock (t);
		return t;
	}
}
}
