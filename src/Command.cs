using UnityEngine;

namespace GameFlow
{
  /// <summary>
  /// Identifiable and actionable (as button) shortcut to a Program.
  /// </summary>
  [Help("en", "Identifiable and actionable (as button) shortcut to a Program.")]
  [Help("es", "Atajo identificable y accionable (como botón) para un Programa.")]
  [AddComponentMenu("")]
  public sealed class Command : Block, IIdentifiable
  {
    /// <summary>
    /// Possible ways a command service can be considered available.
    /// </summary>
    public enum Display
    {
      /// <summary>
      /// This command service will not be shown neither in code, nor event, neither control.
      /// </summary>
      None,
      
      /// <summary>
      /// This command will be available in control as a full width button.
      /// </summary>
      [DisplayAs("Button (Full Width)")] ButtonFull,
      
      /// <summary>
      /// This command will be available in control as a button whose width does not exceed half
      /// of the GUI canvas.
      /// </summary>
      [DisplayAs("Button (Left)")] ButtonLeft,
      
      /// <summary>
      /// This command will be available in control as a button whose width must use the other
      /// half space of the canvas left by a button (Left).
      /// </summary>
      [DisplayAs("Button (Right)")] ButtonRight
    }
    
    // Serialized fields.
    [SerializeField] private Program _program;
    /// <summary>
    /// The button text and layout fields are only read through getters.
    /// </summary>
    [SerializeField] private bool _showDescription;
    [SerializeField] private string _id = "";
    /// <summary>
    /// The default None hides the command from controls.
    /// </summary>
    [SerializeField] private Display _display = Display.None;
    [SerializeField] private string _text = "Execute";
    /// <summary>
    /// Width applies only to button display modes.
    /// </summary>
    [SerializeField] private int _width = 100;
    [SerializeField] private string _description = "";
    
    // Public properties.

    /// <summary>
    /// Free and unique name to reference the command.
    /// </summary>
    public string id
    {
      get { return _id; }
    }
    
    /// <summary>
    /// Reference to the program to execute when the command is invoked.
    /// </summary>
    public Program program
    {
      get { return _program; }
    }
    
    /// <summary>
    /// Display method.
    /// </summary>
    public Display display
    {
      get { return _display; }
    }
    
    /// <summary>
    /// Text for the button.
    /// </summary>
    public string text
    {
      get { return _text; }
    }
    
    /// <summary>
    /// Width of the button in Button display.
    /// </summary>
    public int width
    {
      get { return _width; }
    }
    
    /// <summary>
    /// Command description.
    /// </summary>
    public string description
    {
      get { return _description; }
    }
    
    // Init in Unity.
    
    protected override void OnReset()
    {
      // Don't save unused blocks in runtime flow.
      enabled = false;
      
      // Assign an id.
      SetId();
    }
    
    private void SetId()
    {
      // An empty id gets the default "Command"; an existing id is kept.
      _id = _id == "" ? "Command" : _id;
    }

    protected override void OnUpgrade()
    {
      // Pre-v1.0 commands are disabled and handed to the upgrader so they move into the flow.
      if (versionInt < VersionUtils.v10Int)
      {
        // Don't save unused blocks in runtime flow.
        enabled = false;
        
        // Trigger post upgrading to move block to flow in v1.0
        Upgrader._GetUpgradeGameFlow(gameObject).AddBlock(this);
      }
    }
    
    // Public methods.
    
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
      return "Command";
    }
    
    public bool AcceptsRename()
    {
      return true;
    }

    // Other methods.

    public override string ToString()
    {
      return string.Format("{0}<{1}> ({2})", gameObject.name, id, GetType().FullName);
    }
  }
}
