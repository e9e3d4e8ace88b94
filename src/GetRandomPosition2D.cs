/*
 * Writes a random Vector2 to _output. The result is a point in the box between min and max, that
 * point placed relative to a Transform, or a point inside a circle around center.
 */
using UnityEngine;

namespace GameFlow
{
  [AddComponentMenu("")]
  [Help("en", "Gets a random 2D position in the specified space.")]
  [Help("es", "Devuelve una posición 2D aleatoria en el espacio indicado.")]
  public sealed class GetRandomPosition2D : Function
  {
    public enum Space
    {
      Local,
      World,
      Circle
    }
    
    [SerializeField] private Space _space = Space.World;
    [SerializeField] private Transform _transform;
    [SerializeField] private Variable _transformVar;
    [SerializeField] private Vector2 _min = Vector2.zero;
    [SerializeField] private Variable _minVar;
    [SerializeField] private Vector2 _max = new Vector2(1.0f, 1.0f);
    [SerializeField] private Variable _maxVar;
    [SerializeField] private Vector2 _center = Vector2.zero;
    [SerializeField] private Variable _centerVar;
    [SerializeField] private float _radius = 1.0f;
    [SerializeField] private Variable _radiusVar;

    public Vector2 min
    {
      get { return _minVar.GetValue(_min); }
    }
    
    public Vector2 max
    {
      get { return _maxVar.GetValue(_max); }
    }

    public Vector2 center
    {
      get { return _centerVar.GetValue(_center); }
    }
    
    public float radius
    {
      get { return _radiusVar.GetValue(_radius); }
    }
    
    protected override void OnExecute()
    {
      if (_output == null)
      {
        return;
      }

      switch (_space)
      {
        case Space.Local:
          // position is scoped to the whole switch, so the World and Circle cases assign it rather
          // than redeclaring it.
          Vector2 position = RandomUtils.GetRandomVector2(min, max);
          Transform transform = _transformVar.GetComponent(_transform);
          if (transform != null)
          {
            // The Vector2 converts to a Vector3 with z of 0 for TransformDirection, and the
            // Vector3 sum is assigned back to a Vector2, which drops z. The offset is rotated but
            // not scaled.
            position = transform.position + transform.TransformDirection(position);
          }
          _output.SetValue(position);
          break;
          
        case Space.World:
          position = RandomUtils.GetRandomVector2(min, max);
          _output.SetValue(position);
          break;
          
        case Space.Circle:
          // Example: a radius of 2 and a center of (5, 5) give points within 2 units of (5, 5).
          position = center + UnityEngine.Random.insideUnitCircle * radius;
          _output.SetValue(position);
          break;
      }
    }
  }
}
