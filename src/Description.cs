using UnityEngine;

namespace GameFlow {

/// <summary>
/// <para lang="en">
/// Descriptive text to be shown in Editor mode.
/// </para>
///
/// <para lang="es">
/// Texto descriptivo que será mostrado en modo Editor.
/// </para>
///
/// <para lang="en">Block class</para>
///
/// <para lang="es">Clase Block</para>
/// </summary>
[Help("en", "Descriptive text to be shown in Editor mode.")]
[Help("es", "Texto descriptivo que será mostrado en modo Editor.")]
[AddComponentMenu("")]
[HideInSelector]
public sealed class Description : Block {
    /// <summary>
    /// <para lang="en">
    /// The description text.
    /// </para>
    ///
    /// <para lang="es">
    /// El texto de descripción.
    /// </para>
    /// </summary>
    public string text {
        get {return _text;}
        set {_text = value;}
    }

    /// <summary>
    /// This is a static field that is not read-only, so changing it affects only instances created
    /// after the change.
    /// </summary>
    public static string DEFAULT_TEXT = "Description here.";

    [SerializeField]
    [TextArea(1, 1024)]
    private string _text = DEFAULT_TEXT;

    public Description() {
        // Do nothing.
    }

    /// <summary>
    /// On reset the block is hidden and disabled, because it only holds text for the editor.
    /// </summary>
    protected override void OnReset() {
        HideInInspector();
        enabled = false;
    }

    protected override void OnUpgrade() {
        // Blocks older than v10 get the same hiding and are registered with the upgrader.
        if (versionInt < VersionUtils.v10Int) {
            HideInInspector();
            enabled = false;
            Upgrader._GetUpgradeGameFlow(gameObject).AddBlock(this);
        }
    }

    protected override void OnLoad() {
        if (OrphanityCheck()) {return;}
    }
} // class Description

} // namespace GameFlow
