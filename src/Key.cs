using UnityEngine;

namespace GameFlow
{
  /// <summary>
  /// Definition of a key that can be queried for state.
  /// </summary>
  [Help("en", "Definition of a key that can be queried for state.")]
  [Help("es", "Definición de una tecla cuyo estado puede consultarse.")]
  [AddComponentMenu("")]
  public sealed class Key : ToolBlock
  {
    // Serialized fields.
    [SerializeField] private KeyCode _code;
    [SerializeField] private Variable _codeVar;
    [SerializeField] private bool _enabledInPause;
    [SerializeField] private Variable _enabledInPauseVar;

    /// <summary>
    /// The keyboard key associated to this logical key.
    /// </summary>
    public KeyCode code
    {
      // Reading the code variable each frame lets the bound key change at runtime.
      get { return (KeyCode)_codeVar.GetValue(_code); }
      set { _code = value; _codeVar = null; }
    }

    /// <summary>
    /// Is key processed in pause?
    /// </summary>
    public bool enabledInPause
    {
      get { return _enabledInPauseVar.GetValue(_enabledInPause); }
    }

    /// <summary>
    /// Is key been pressed down in this update?
    /// </summary>
    public bool isDown { get; internal set; }
    
    /// <summary>
    /// The key has been pressed down in this update?
    /// 
    /// Note: There are situations in which the key is released in the same frame in which
    /// it was pressed down (speed key press). In such cases, there will be only one update where
    /// justDown and justUp will be true.
    /// </summary>
    public bool justDown { get; internal set; }
    
    /// <summary>
    /// Has the key been released in this update?
    /// 
    /// Note: There are situations in which the key is released in the same frame in which
    /// it was pressed down (speed key press). In such cases, there will be only one update where
    /// justDown and justUp will be true.
    /// </summary>
    public bool justUp { get; internal set; }

    // Init in Unity.

    protected override void OnReset()
    {
      // Always enabled (controls are enabled programmatically).
      enabled = true;
    }
    
    // Init in C#
     
    protected override void OnLoad()
    {
      // Checks.
      OrphanityCheck();
     
      // Always enabled (controls are enabled programmatically).
      enabled = true;
    }

    private void Update()
    {
      // Disabled.
      if (!enabledInEditor || !rootEnabled) return;

      // Control is disabled in pause unless enabled in pause.
      if (Game.paused && !enabledInPause) return;

      // Check input status.
      if (Input.GetKeyDown(code))
      {
        justDown = true;
        isDown = true;
        // A press and release in the same frame sets both justDown and justUp; the release event
        // is sent on the next idle frame by the cleaning step.
        justUp = Input.GetKeyUp(code);
        FireKeyDownEvent();
        return;
      }

      // Held key: only isDown stays true.
      if (Input.GetKey(code))
      {
        justDown = false;
        isDown = true;
        justUp = false;
        return;
      }

      if (Input.GetKeyUp(code))
      {
        justDown = false;
        isDown = false;
        justUp = true;
        FireKeyUpEvent();
        return;
      }

      // Cleaning.
      if (justDown && justUp) FireKeyUpEvent();
      else justUp = false;

      // Reset.
      justDown = false;
      // Resetting on idle frames keeps the just flags true for only one update.
      isDown = false;
    }
    
    private void FireKeyDownEvent()
    {
      KeyDownEvent keyDownEvent = new KeyDownEvent();
      keyDownEvent.key = this;
      keyDownEvent.DispatchToAll();
    }

    private void FireKeyUpEvent()
    {
      KeyUpEvent keyUpEvent = new KeyUpEvent();
      keyUpEvent.key = this;
      keyUpEvent.DispatchToAll();
    }
  }
}
