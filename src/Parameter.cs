using System;

using UnityEngine;

namespace GameFlow {
/// <summary>
/// User-defined property to be shown in Editor mode.
/// </summary>
[Help("en", "User-defined property to be shown in Editor mode.")]
[Help("es", "Propiedad definida por el usuario que se mostrará en modo Editor.")]
[AddComponentMenu("")]
public sealed class Parameter : Variable, IEventDispatcher
{
	/// <summary>
	/// Display mode.
	/// </summary>
	public enum Display {
		/// <summary>No display.</summary>
		None=0,
		/// <summary>Field with label.</summary>
		[DisplayAs("Field (Labelled)")]
		LabelledField=1,
		/// <summary>Unlabelled field.</summary>
		[DisplayAs("Field")]
		Field=2
	};

	/// <summary>
	/// Read only by OnUpgrade, to map the old hidden flag onto the display mode.
	/// </summary>
	[SerializeField] private bool _hidden; // deprecated
	[SerializeField]                       // deprecated
	private string _label;

	[SerializeField]
	private Display _display=Display.LabelledField;

	/// <summary>
	/// Parameter display mode.
	/// </summary>
	public Display display { get { return _display; } }

	/// <summary>
	/// Parameter's label.
	/// </summary>
	public string label {
		get { return _label;}
		// Null is stored as an empty string, so the setter never leaves a null label; the
		// serialized field can still be null.
		set { _label = value!=null?value:""; }
	}

	// true if container must be considered as independent GameFlow block
	// Note: Must always be evaluated at runtime (because _isPrivate might have changed at edit time)
	/// <summary>
	/// This is for internal use, you should not use this property.
	/// </summary>
	/// <value>If true this is considered as an independant block (and appears in the Components list)</value>
	public override sealed bool independent { get {
			// A private parameter belongs to a program instead of appearing as its own component,
			// and isPrivate can change at edit time, so this is never cached.
			return !isPrivate;
		}
	}

	protected override void OnUpgrade() {
		// Only parameters saved before version 1.0 and public are moved under the upgrade
		// GameFlow; private ones stay with their program.
		if (versionInt < VersionUtils.v10Int && !isPrivate) {
			GFBehaviour gameFlow = Upgrader._GetUpgradeGameFlow (gameObject);
			gameFlow.AddBlock (this);

			// An old hidden flag maps to None and anything else to LabelledField; the Field mode
			// did not exist yet.
			_display = _hidden ? Display.None : Display.LabelledField; // ignore Field display mode
		}
	}

	protected override void OnReset() {
		// The label defaults to the id when the component is reset.
		_label = id;
	}

	/// <summary>
	/// Determines whether this instance accepts rename.
	/// </summary>
	/// <returns><c>true</c> if this instance accepts rename; otherwise, <c>false</c>.</returns>
	public override bool AcceptsRename () {
		return !isReadOnly;
	}

	/// <summary>
	/// Adds a listener for a specific type of event.
	/// </summary>
	/// <param name="listener">Listener.</param>
	/// <param name="eventType">Type of event.</param>
	public override void AddListener (IEventListener listener, Type eventType) {
		if (eventType == typeof(ParameterChangeEvent)) {
			// Only ParameterChangeEvent listeners are kept; other event types are dropped.
			// Listeners are stored as UnityEngine.Object, so a listener that is not one is stored
			// as null.
			_changeListeners.AddOnlyOnce (listener as UnityEngine.Object);
		}
	}

	/// <summary>
	/// Adds a default listener. By default Parameter lister will be of type ParameterChangeEvent.
	/// </summary>
	/// <param name="listener">Listener.</param>
	public override void AddListener (IEventListener listener) {
		this.AddListener (listener, typeof(ParameterChangeEvent));
	}

	/// <summary>
	/// Removes a listener for a specific type of event.
	/// </summary>
	/// <param name="listener">Listener.</param>
	/// <param name="eventType">Type of event.</param>
	public override void RemoveListener (IEventListener listener, Type eventType) {
		if (eventType == typeof(ParameterChangeEvent)) {
			// Event types other than ParameterChangeEvent are ignored.
			_changeListeners.Remove (listener as UnityEngine.Object);
		}
	}

	/// <summary>
	/// Removes a default listener.
	/// </summary>
	/// <param name="listener">Listener.</param>
	public override void RemoveListener (IEventListener listener) {
		this.RemoveListener (listener, typeof(ParameterChangeEvent));
	}


	/// <summary>
	/// Dispatches a change event to all registered listeners.
	/// </summary>
	public override void DispatchChangeEvent () {
		ParameterChangeEvent e = new ParameterChangeEvent ();
		e.parameter = this;
		this.DispatchEvent (e);
	}
}
}
