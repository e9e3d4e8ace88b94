using UnityEngine;

namespace GameFlow
{
  /// <summary>
  /// Visual representation of a force to work with the Physics engine.
  /// </summary>
  [Help("en", "Visual representation of a force to work with the Physics engine.")]
  [Help("es", "Representación visual de una fuerza para trabajar con el motor de Física.")]
  [AddComponentMenu("")]
  public sealed class Force : ToolBlock, IDrawable
  {
    // Dimmer constant.
    private static Color _dimmer = new Color(1f, 1f, 1f, 0.3f);
    
    /// <summary>
    /// Where the ray would be drawn from.
    /// </summary>
    public enum ForceAnchor
    {
      /// <summary>
      /// From the position of the game object.
      /// </summary>
      Start,
      
      /// <summary>
      /// From the center of the force.
      /// </summary>
      Middle,
      
      /// <summary>
      /// From the opposite of the force.
      /// </summary>
      End
    }
    
    // Serialized fields.
    [SerializeField] private float _magnitude = 1f;
    /// <summary>
    /// When assigned, the variable overrides _magnitude; the setter clears it so a written value is
    /// the one read back.
    /// </summary>
    [SerializeField] private Variable _magnitudeVar;
    /// <summary>
    /// Stored in local space; the direction getter converts it to world space on every read.
    /// </summary>
    [SerializeField] private Vector3 _direction = new Vector3(0f, 0f, 1f);
    [SerializeField] private Variable _directionVar;
    [SerializeField] private Color _color = Color.cyan;
    [SerializeField] private float _scale = 1f;
    [SerializeField] private ForceAnchor _anchor;
    
    // Public properties.

    /// <summary>
    /// The magnitude of the force.
    /// </summary>
    public float magnitude
    {
      // _magnitudeVar may be null; GetValue is expected to fall back to the given default.
      get { return _magnitudeVar.GetValue(_magnitude); }
      set { _magnitudeVar = null; _magnitude = value; }
    }

    /// <summary>
    /// The direction of the force. The teoretical vector is the normalized vector in this
    /// direction multiplied by the magnitude.
    /// 
    /// As in all Flow blocks, direction is relative to the block local space.
    /// </summary>
    public Vector3 direction
    {
      // The result is not normalized, and the magnitude property supplies the length.
      get { return transform.TransformDirection(_directionVar.GetValue(_direction)); }
      set { _directionVar = null; _direction = value; }
    }

    /// <summary>
    /// Color of the force to display when selected in editor.
    /// </summary>
    public Color color
    {
      get { return _color; }
      set { _color = value; }
    }

    /// <summary>
    /// In the editor, scale with which to draw the vector's end point handle.
    /// </summary>
    public float scale
    {
      get { return _scale; }
    }

    /// <summary>
    /// Where the force would be drawn from.
    /// </summary>
    public ForceAnchor anchor
    {
      get { return _anchor; }
    }

    // DRAW BLOCK ------------------------------------------------------------
    
    public void DrawGizmos(bool selected)
    {
      // When not selected, alpha is multiplied by 0.3; the RGB stays the same.
      Draw(selected ? _color : _color * _dimmer);
    }

    public void Draw(Color color)
    {
      // No color.
      if (color.a == 0f) return;
      
      // Using zero vector as default (undefined rotation).
      if (direction == Vector3.zero) return;
      
      // Calc line coordinates.
      Quaternion rotation = Quaternion.LookRotation(direction);
      Vector3 start = transform.position;
      // Example: magnitude 4 with scale 2 draws a line 2 units long; a zero scale divides by zero.
      Vector3 end = start + (direction.normalized * magnitude / scale);
      Vector3 offset = Vector3.zero;
      switch (anchor)
      {
        case ForceAnchor.Middle:
          // Middle shifts back by half the vector so the force is centred on the object; End
          // shifts back by the whole vector so it points at the object.
          offset = (end - start) / 2;
          break;
          
        case ForceAnchor.End:
          offset = end - start;
          break;
      }
      start -= offset;
      end -= offset;
      
      // Size handle relative to screen.
      float handleSize = GizmosUtils.GetHandleSize(end);
      
      // Set handles color.
      Gizmos.color = color;
      
      // Draw line.
      Gizmos.DrawLine(start, end - (direction.normalized * handleSize * 0.23f));
      GizmosUtils.SetHandlesColor(color);
      
      // Draw vector end point (the sphere could hamper the use of other handles).
      GizmosUtils.DrawConeCap(0, end - (direction.normalized * handleSize * 0.13f), rotation,
        handleSize * 0.23f);
      
      // Draw clickable but completely transparent sphere for handle "picking".
      DrawPickableArea();
    }
    
    /// <summary>
    /// Draw a pickable but completely transparent sphere for handle "picking".
    /// </summary>
    private void DrawPickableArea()
    {
      if (direction == Vector3.zero) return;

      Vector3 start = Vector3.zero;
      // Gizmos.matrix is set to local space below, so these points are built relative to the
      // object; the direction is transformed once more here and is not scaled by magnitude.
      Vector3 end = transform.TransformDirection(direction / scale);

      Vector3 offset = Vector3.zero;
      switch (anchor)
      {
        case ForceAnchor.Middle:
          offset = (end - start) / 2;
          break;

        case ForceAnchor.End:
          offset = end - start;
          break;
      }
      
      start -= offset;
      end -= offset;
      
      float handleSize = GizmosUtils.GetHandleSize(transform.position);
      
      Matrix4x4 prior = Gizmos.matrix;
      Gizmos.matrix = transform.localToWorldMatrix;
      // A clear colour keeps the sphere invisible while it still catches editor clicks.
      Gizmos.color = Color.clear;
      Gizmos.DrawSphere(end, handleSize * 0.26f);
      // The prior matrix is restored so later gizmos are not drawn in this object's space.
      Gizmos.matrix = prior;
    }
  }
}
