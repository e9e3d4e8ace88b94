/*
 * Places a Transform at a given screen position using the main camera, while keeping its current
 * depth from that camera. The screen position is either absolute or an offset from where the
 * object appears now, scaled by a multiplier, and it is converted back to world space to get the
 * new position.
 */
using UnityEngine;

namespace GameFlow {

  [Help("en", "Sets the 3D world position of the specified object given its 2D screen position.")]
  [Help("es", "Ajusta la posición 3D de un objeto a partir de su posición 2D de pantalla.")]
  [AddComponentMenu("")]
  public sealed class SetPositionFromScreenPoint : Action {

    #region Private Fields
    [SerializeField] private Transform _target;
    [SerializeField] private Variable _targetVar;
    [SerializeField] private Vector2 _screenPosition;
    [SerializeField] private Variable _screenPositionVar;
    /// <summary>
    /// Unlike the other settings, the relative flag has no variable override.
    /// </summary>
    [SerializeField] private bool _relative;
    [SerializeField] private Variable _multiplierVar;
    /// <summary>
    /// Scales only relative offsets; an absolute screen position ignores it.
    /// </summary>
    [SerializeField] private float _multiplier = 1f;
    #endregion

    #region Public Properties
    public Transform target {
      get { return _targetVar.GetComponent<Transform>(_target); }
    }

    public Vector2 screenPosition {
      get { return _screenPositionVar.GetValue(_screenPosition); }
    }

    public bool relative {
      get { return _relative; }
    }

    public float multiplier {
      get { return _multiplierVar.GetValue(_multiplier); }
    }
    #endregion

    #region Protected Methods
    protected override void OnReset() {
      // Defaults the target to this GameObject's own Transform.
      _target = gameObject.GetComponent<Transform>();
    }

    protected override void OnExecute() {
      Execute(target, screenPosition, relative, multiplier);
    }

    public static void Execute(
        Transform t, Vector2 screenPosition, bool relative,
        float multiplier) {
      if (t == null) return;
      // Without a main camera there is no projection to use, so nothing moves.
      var camera = Camera.main;
      if (camera == null) return;
      // Despite the name, this is the object's current screen point. Its z is the depth from the
      // camera, and reusing it keeps the object at the same distance.
      Vector3 wp = camera.WorldToScreenPoint(t.position);
      Vector3 sp;
      if (relative) {
        // For example, a current screen point of (100,200) plus an offset of (10,0) times 2 gives
        // (120,200).
        sp = new Vector3(
            wp.x + screenPosition.x * multiplier,
            wp.y + screenPosition.y * multiplier, wp.z);
      } else {
        sp = new Vector3(screenPosition.x, screenPosition.y, wp.z);
      }
      t.position = camera.ScreenToWorldPoint(sp);
    }
    #endregion

  }

}
