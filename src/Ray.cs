using System;
using UnityEngine;

namespace GameFlow
{
  /// <summary>
  /// Visual representation of a ray that can be used for raycasting.
  /// </summary>
  [Help("en", "Visual representation of a ray that can be used for raycasting.")]
  [Help("es", "Representación visual de un rayo que puede ser utilizado para raycasting.")]
  [AddComponentMenu("")]
  public sealed class Ray : ToolBlock, IDrawable
  {
    // Possible types of ray commands.
    public enum RayType
    {
      [DisplayAs("3D")] Ray3D,
      [DisplayAs("2D")] Ray2D
    }
    
    // Type of ray origin point.
    public enum OriginType
    {
      Transform,
      WorldPoint
    }

    // Type of ray direction.
    public enum DirectionType
    {
      Transform,
      WorldPoint,
      LocalPoint,
      ScreenPoint,
      ViewportPoint,
      WorldDirection,
      LocalDirection
    }
    
    // Dimmer constant.
    private static Color _dimmer = new Color(1f, 1f, 1f, 0.3f);
    
    // Serialized fields.
    [SerializeField] private RayType _rayType;
    /// <summary>
    /// Selects which of the origin fields below is read; the unused ones are left as they were.
    /// </summary>
    [SerializeField] private OriginType _originType;
    [SerializeField] private Transform _originTransform;
    [SerializeField] private Vector2 _originVector2;
    [SerializeField] private Vector3 _originVector3;
    [SerializeField] private Variable _originVar;
    /// <summary>
    /// The default LocalPoint needs a Transform origin; with a world point origin the direction is
    /// zero and nothing is drawn.
    /// </summary>
    [SerializeField] private DirectionType _directionType = DirectionType.LocalPoint;
    [SerializeField] private Transform _directionTransform;
    [SerializeField] private Vector2 _directionVector2;
    /// <summary>
    /// Shared by the WorldPoint, LocalPoint and direction modes; the setters write it together with
    /// the 2D copy.
    /// </summary>
    [SerializeField] private Vector3 _directionVector3 = Vector3.forward;
    [SerializeField] private Variable _directionVar;
    [SerializeField] private float _length = 10;
    [SerializeField] private Variable _lengthVar;
    [SerializeField] private Color _color = Color.red;
    
    // Public properties.

    /// <summary>
    /// Type of ray (2D or 3D).
    /// </summary>
    public RayType rayType
    {
      get { return _rayType; }
    }

    /// <summary>
    /// The origin of the ray.
    /// 
    /// Use SetOrigin() and get methods to change origin type and value. In the case of points,
    /// the transformation is consistente with the definition, but in case of transform, the type
    /// of vector returned depend on the type used on definition (that is, origin won't be
    /// converted to a point or a direction even if converting between them makes total sense from
    /// the developer point of view, such as screen and viewport points).
    /// </summary>
    public Vector3 origin
    {
      get
      {
        Vector3 result = Vector3.zero;
        switch (_originType)
        {
          case OriginType.Transform:
            // No point defined.
            Transform transform = _originVar.GetComponent<Transform>(_originTransform);
            if (transform != null) result = transform.position;
            break;
            
          case OriginType.WorldPoint:
            result = _originVar.GetValue(_originVector3);
            break;
        }

        return result;
      }
    }

    /// <summary>
    /// The direction of the ray.
    /// </summary>
    public Vector3 direction
    {
      get
      {
        Transform transform;
        Vector3 result = Vector3.zero;
        switch (_directionType)
        {
          case DirectionType.Transform:
            transform = _directionVar.GetComponent<Transform>(_directionTransform);
            // A target at the origin normalizes to zero, which disables drawing.
            if (transform != null) result = (transform.position - origin).normalized;
            break;
            
          case DirectionType.WorldPoint:
            result = (_directionVar.GetValue(_directionVector3) - origin).normalized;
            break;
            
          case DirectionType.LocalPoint:
            // Local points are resolved in the origin transform's space only; a world point origin
            // gives zero.
            if (_originType == OriginType.Transform)
            {
              transform = _originVar.GetComponent<Transform>(_originTransform);
              if (transform != null)
                result = (transform.TransformPoint(_directionVector3) - origin).normalized;
            }
            break;
            
          case DirectionType.ScreenPoint:
            Camera camera = Camera.main;
            if (camera != null)
            {
              // Without Camera.main the result stays zero; the origin field is ignored in this
              // mode.
              result =
                camera.ScreenPointToRay((Vector3)_directionVar.GetValue(_directionVector2))
                  .direction;
            }
            break;
            
          case DirectionType.ViewportPoint:
            camera = Camera.main;
            if (camera != null)
              result =
                camera.ViewportPointToRay((Vector3)_directionVar.GetValue(_directionVector2))
                  .direction;
            break;
            
          case DirectionType.WorldDirection:
            result = _directionVar.GetValue(_directionVector3).normalized;
            break;
            
          case DirectionType.LocalDirection:
            if (_originType == OriginType.Transform)
            {
              transform = _originVar.GetComponent<Transform>(_originTransform);
              // This mode returns early without normalizing, so the result also carries the
              // transform's scale.
              if (transform != null) return transform.TransformDirection(_directionVector3);
            }
            
            break;
        }

        return result;
      }
    }

    /// <summary>
    /// The length of the effective ray casting in world units as a float.
    /// </summary>
    public float length
    {
      get { return _lengthVar.GetValue(_length); }
      set { _lengthVar = null; _length = value; }
    }

    /// <summary>
    /// Color to use for the ray when drawn as gizmo.
    /// </summary>
    public Color color
    {
      get { return _color; }
      set { _color = value; }
    }

    // Init in Unity.
    
    protected override void OnReset()
    {
      // New rays start at the main camera when there is one.
      if (Camera.main != null) _originTransform = Camera.main.transform;
    }

    // OnUpgrade() not needed since Variable class is de-serialized automatically for prior values.
    
    // Draw block ------------------------------------------------------------
    
    public void DrawGizmos(bool selected)
    {
      Draw(selected ? color : color * _dimmer);
    }
    
    private void Draw(Color color)
    {
      // Mute ray.
      if (color.a == 0f) return;
      
      // Empty ray defined as {0, 0, 0}.
      if (direction == Vector3.zero) return;
      
      // Get data.
      UnityEngine.Ray unityRay = ToUnityRay();
      Vector3 from = unityRay.origin;
      // The direction is normalized here, so the drawn length always equals length, whatever the
      // mode.
      Vector3 to = unityRay.origin + unityRay.direction.normalized * length;
      
      // Set colors.
      Gizmos.color = color;
      
      // Line.
      Gizmos.DrawLine(from, to);
    }
    
    public UnityEngine.Ray ToUnityRay()
    {
      // Ray from ScreenPoint, ViewportPoint or origin and direction.

      // Screen or orthographic camera current setted in screen or viewport point directions.
      Camera camera = Camera.main;
      // Only orthographic cameras return the camera's own ray, whose origin moves with the point;
      // perspective cameras combine the origin property with the direction.
      if (camera != null && camera.orthographic)
      {
        switch (_directionType)
        {
          case DirectionType.ScreenPoint:
            return camera.ScreenPointToRay((Vector3)_directionVar.GetValue(_directionVector2));
            
          case DirectionType.ViewportPoint:
            return camera.ViewportPointToRay((Vector3)_directionVar.GetValue(_directionVector2));
        }
      }
      
      // Rest of cameras or mixtures of cameras and origin or direction not conventional.
      return new UnityEngine.Ray(origin, direction);
    }

    // Public methods.
    
    /// <summary>
    /// Sets the origin of the ray as a reference to an object.
    /// </summary>
    /// <param name="transform">Where the ray will be drawn from.</param>
    public void SetOrigin(Transform transform)
    {
      _originType = OriginType.Transform;
      _originTransform = transform;
    }

    /// <summary>
    /// Sets the origin of the ray as a fixed coordinate in world units.
    /// </summary>
    /// <param name="point">World coordinates where the ray will be drawn from.</param>
    public void SetOrigin(Vector3 point)
    {
      _originType = OriginType.WorldPoint;
      _originTransform = null;
      _originVector3 = point;
      // The 2D copy keeps x and y so a later switch to a 2D mode reads the same point.
      _originVector2 = point;
    }

    /// <summary>
    /// The transform where the ray will be drawn from.
    /// </summary>
    public Transform GetOriginAsTransform()
    {
      return _originTransform;
    }

    /// <summary>
    /// The world point where the ray will be drawn from.
    /// </summary>
    public Vector3 GetOriginAsWorldPoint()
    {
      return _originVector3;
    }
    
    /// <summary>
    /// Sets the direction of the ray as a reference to an object.
    /// </summary>
    /// <param name="transform">The transform to where the ray will be drawn.</param>
    public void SetDirectionTransform(Transform transform)
    {
      _directionType = DirectionType.Transform;
      _directionTransform = transform;
    }

    /// <summary>
    /// Sets the direction of the ray as a fixed coordinate in world units.
    /// </summary>
    /// <param name="point">World coordinates where the ray will be drawn to.</param>
    public void SetDirectionWorldPoint(Vector3 point)
    {
      _directionType = DirectionType.WorldPoint;
      _directionTransform = null;
      _directionVector3 = point;
      _directionVector2 = point;
    }

    /// <summary>
    /// Sets the direction of the ray as a coordinate relative to the set origin.
    /// </summary>
    /// <param name="point">World coordinates where the ray will be drawn to.</param>
    public void SetDirectionLocalPoint(Vector3 point)
    {
      _directionType = DirectionType.LocalPoint;
      _directionTransform = null;
      _directionVector3 = point;
      _directionVector2 = point;
    }

    /// <summary>
    /// Sets the direction of the ray as pixel coordinates relative to the native screen.
    /// </summary>
    public void SetDirectionScreenPoint(Vector2 point)
    {
      _directionType = DirectionType.ScreenPoint;
      _directionTransform = null;
      // Only the 2D field changes; the 3D value stays for the other modes.
      _directionVector2 = point;
    }

    /// <summary>
    /// Sets the direction of the ray as screen coordinates relative to the main camera, where 0,0
    /// is bottom-left, 1,1 is top-right, and 0.5,0.5 is center of screen.
    /// </summary>
    public void SetDirectionViewportPoint(Vector2 point)
    {
      _directionType = DirectionType.ViewportPoint;
      _directionTransform = null;
      _directionVector2 = point;
    }

    /// <summary>
    /// Sets the direction of the ray as fixed coordinate in world units.
    /// </summary>
    /// <param name="direction">World coordinates where the ray will be drawn to.</param>
    public void SetDirectionWorldDirection(Vector3 direction)
    {
      _directionType = DirectionType.WorldDirection;
      _directionTransform = null;
      _directionVector3 = direction;
      _directionVector2 = direction;
    }

    /// <summary>
    /// Sets the direction of the ray as a coordinate relative to the set origin.
    /// </summary>
    /// <param name="direction">World direction where the ray will be drawn to.</param>
    public void SetDirectionLocalDirection(Vector3 direction)
    {
      _directionType = DirectionType.LocalDirection;
      _directionTransform = null;
      _directionVector3 = direction;
      _directionVector2 = direction;
    }
  }
}
