using System;
using UnityEngine;

namespace GameFlow {
/// <summary>
/// Program that can be executed on demand using a shortcut key.
/// </summary>
[Help("en", "Program that can be executed on demand using a shortcut key.")]
[Help("es", "Programa que puede ser ejecutado bajo demanda usando un atajo de teclado.")]
[AddComponentMenu("")]
public sealed class Macro : Program, IEventListener {
#pragma warning disable 0169, 0414
	/// <summary>
	/// Only MacroKeyEvents whose key equals this value trigger the macro.
	/// </summary>
	[SerializeField]
	private MacroKey _key=MacroKey.None;
#pragma warning restore

	internal override void _OnLoad() {
		if (OrphanityCheck ()) {
			return;
		}
		_InitSequence ();
		// Macros never run through Update; they only run when their key event arrives.
		enabled = false;
		OnLoad ();
	}

	/// <summary>
	/// Gets the default identifier.
	/// </summary>
	/// <returns>The default identifier.</returns>
	public override string GetDefaultId() {
		return "Macro";
	}
		
	/// <summary>
	/// Set whether this program is enabled or not.
	/// </summary>
	/// <param name="enabled">If set to <c>true</c> program will be enabled.</param>
	public override void SetEnabled (bool enabled) {
		// The runtime flag is always kept false; only enabledInEditor follows the argument.
		this.enabled = false;
		this.enabledInEditor = enabled;
	}

	// IEventListener

	/// <summary>
	/// Determines whether this instance is listening.
	/// </summary>
	/// <returns><c>true</c> if this instance is listening; otherwise, <c>false</c>.</returns>
	public bool IsListening() {
		return gameObject.activeSelf && this.rootEnabled && this.enabledInEditor && container != null;
	}

	/// <summary>
	/// Event handler.
	/// </summary>
	/// <param name="e">Event.</param>
	public void EventReceived (GFEvent e) {
		// watch for a MacroKey event
		MacroKeyEvent macroKeyEvent=e as MacroKeyEvent;
		// The cast assumes only MacroKeyEvents reach this listener; any other event type yields
		// null and throws here.
		if (macroKeyEvent.key == _key) {
			// The executor ignores this call during Play mode, so macros only run in the editor.
			ProgramExecutor.ExecuteProgram (this, true, true, false, false);
		}
	}

	/// <summary>
	/// Used only for internals.
	/// </summary>
	/// <returns>String to show in Anchor Controls.</returns>
	public override string GetIdForControls() {
		return id;
	}

	/// <summary>
	/// Used only for internals.
	/// </summary>
	/// <returns>String to show in Selectors menus.</returns>
	public override string GetTypeForSelectors() {
		return "Macro";
	}
}
}
