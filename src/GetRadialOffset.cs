/*
 * Computes a point on a circle of the given radius around a center Transform and writes it as a
 * Vector3 to _output. Each input is read through a property that passes the serialized field to
 * its paired Variable. The angle becomes two offsets that lie in the plane perpendicular to the
 * chosen axis. The point is then moved into world space or into the center's local space.
 */
using UnityEngine;

namespace GameFlow
{
  [AddComponentMenu("")]
  [Help("en", "Gets an offset in a circle centered on the specified object.")]
  [Help("es", "Devuelve una posición relativa en un círculo centrado en el objeto especificado.")]
  public sealed class GetRadialOffset : Function
  {
    [SerializeField] private Transform  _center;
    [SerializeField] private Variable   _centerVar;
    [SerializeField] private float      _radius;
    [SerializeField] private Variable   _radiusVar;
    [SerializeField] private Axis       _axis = Axis.Y;
    [SerializeField] private Variable   _axisVar;
    [SerializeField] private float      _angle;
    [SerializeField] private Variable   _angleVar;
    [SerializeField] private Space      _space;
    [SerializeField] private Variable   _spaceVar;

    public Transform center
    {
      get { return _centerVar.GetComponent(_center); }
    }

    public float radius
    {
      get { return _radiusVar.GetValue(_radius); }
    }

    public Axis axis
    {
      get { return (Axis)_axisVar.GetValue(_axis); }
    }

    public float angle
    {
      get { return _angleVar.GetValue(_angle); }
    }

    /// <summary>
    /// The new modifier hides an inherited member called space, so this property is the one used
    /// inside the class.
    /// </summary>
    public new Space space
    {
      get { return (Space)_spaceVar.GetValue(_space); }
    }

    protected override void OnReset()
    {
      _center = gameObject.GetComponent<Transform>();
    }

    protected override void OnExecute()
    {
      if (_output == null)
      {
        return;
      }

      Transform center = this.center;
      if (center == null)
      {
        return;
      }

      float radius = this.radius;
      Vector3 position = Vector3.zero;
      // Example: an angle of 90 and a radius of 2 give an offset1 of 2 and an offset2 of about 0,
      // so with axis Y the point is (2, 0, 0); an angle of 0 gives (0, 0, 2).
      float offset1 = Mathf.Sin(angle * Mathf.Deg2Rad) * radius;
      float offset2 = Mathf.Cos(angle * Mathf.Deg2Rad) * radius;
      
      // Any other axis value leaves position at zero, which resolves to the center itself.
      switch (axis)
      {
        case Axis.X: position = new Vector3(0.0f, -offset1, offset2); break;
        case Axis.Y: position = new Vector3(offset1, 0.0f, offset2); break;
        case Axis.Z: position = new Vector3(offset1, offset2, 0.0f); break;
      }
      
      switch (space)
      {
        // World only adds center.position and ignores the center's rotation and scale. Self runs
        // the offset through TransformPoint, so the point turns and scales with the center.
        case Space.World: position += center.position; break;
        case Space.Self: position = center.TransformPoint(position); break;
      }
      
      _output.SetValue(position);
    }
  }
}
