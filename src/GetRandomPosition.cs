/*
 * Writes a random Vector3 to _output using one of four modes chosen by _space. The modes are a box
 * between min and max, that same box placed relative to a Transform, a point inside a sphere, and
 * a point on a sphere's surface. Every input is read through its property or Variable at execution
 * time.
 */
using UnityEngine;

namespace GameFlow
{
  [AddComponentMenu("")]
  [Help("en", "Gets a random 3D position in the specified space.")]
  [Help("es", "Devuelve una posición 3D aleatoria en el espacio indicado.")]
  public sealed class GetRandomPosition : Function
  {
    /// <summary>
    /// This nested Space shadows UnityEngine.Space inside the class. Its values are stored by
    /// number, so reordering them changes saved choices.
    /// </summary>
    public enum Space
    {
      Local,
      World,
      Sphere,
      SphereSurface
    }
    
    [SerializeField] private Space _space = Space.World;
    [SerializeField] private Transform _transform;
    [SerializeField] private Variable _transformVar;
    [SerializeField] private Vector3 _min = Vector3.zero;
    [SerializeField] private Variable _minVar;
    [SerializeField] private Vector3 _max = new Vector3(1.0f, 1.0f, 1.0f);
    [SerializeField] private Variable _maxVar;
    [SerializeField] private Vector3 _center = Vector3.zero;
    [SerializeField] private Variable _centerVar;
    [SerializeField] private float _radius = 1.0f;
    [SerializeField] private Variable _radiusVar;

    public Vector3 min
    {
      get { return _minVar.GetValue(_min); }
    }
    
    public Vector3 max
    {
      get { return _maxVar.GetValue(_max); }
    }

    public Vector3 center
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
          // position is declared in this section but is scoped to the whole switch, so the later
          // cases reuse it by assigning to it first.
          Vector3 position = RandomUtils.GetRandomVector3(min, max);
          Transform transform = _transformVar.GetComponent(_transform);
          if (transform != null)
          {
            // TransformDirection applies only rotation, not scale, before the Transform's position
            // is added. With no Transform, the raw box point is output.
            position = transform.position + transform.TransformDirection(position);
          }
          _output.SetValue(position);
          break;
          
        case Space.World:
          position = RandomUtils.GetRandomVector3(min, max);
          _output.SetValue(position);
          break;
          
        case Space.Sphere:
          // insideUnitSphere scaled by radius fills the whole ball, while onUnitSphere below lands
          // exactly radius away from center.
          position = center + UnityEngine.Random.insideUnitSphere * radius;
          _output.SetValue(position);
          break;
          
        case Space.SphereSurface:
          position = center + UnityEngine.Random.onUnitSphere * radius;
          _output.SetValue(position);
          break;
      }
    }
  }
}
