/*
 * Reads one chosen property of a Ray and writes it to _output. Direction, End and Origin are
 * written as Vector2 for 2D rays and as Vector3 otherwise. The other properties are written
 * unchanged.
 */
using UnityEngine;

namespace GameFlow
{
  [AddComponentMenu("")]
  [Help("en", "Gets a property of the specified Ray.")]
  [Help("es", "Lee una propiedad del rayo (Ray) especificado.")]
  public sealed class GetRayProperty : Function
  {
    /// <summary>
    /// Property values are stored by number, so reordering them changes saved choices.
    /// </summary>
    public enum Property
    {
      Color,
      Direction,
      Enabled,
      End,
      Id,
      Length,
      Origin
    }
    
    [SerializeField] private Ray _ray;
    [SerializeField] private Variable _rayVar;
    [SerializeField] private Property _property = Property.Direction;

    protected override void OnExecute()
    {
      if (_output == null)
      {
        return;
      }
      
      Ray ray = _rayVar.GetValue(_ray) as Ray;
      if (ray == null)
      {
        return;
      }

      // Any ray type other than Ray2D takes the Vector3 branches below.
      bool is2DRay = (ray != null && ray.rayType == Ray.RayType.Ray2D);
      switch (_property)
      {
        case Property.Color:
          _output.SetValue(ray.color);
          break;

        case Property.Direction:
          if (is2DRay)
          {
            // The local's declared type decides the output type, so a 2D ray writes a Vector2
            // value.
            Vector2 direction = ray.direction;
            _output.SetValue(direction);
          }
          else
          {
            Vector3 direction = ray.direction;
            _output.SetValue(direction);
          }
          break;
          
        case Property.Enabled:
          _output.SetValue(ray.enabledInEditor);
          break;
          
        case Property.End:
          if (is2DRay)
          {
            // End is the origin plus the unit direction times length, so the direction's magnitude
            // is ignored. For example, an origin of (1, 0, 0), a direction of (0, 2, 0) and a
            // length of 3 give (1, 3, 0).
            Vector2 end = ray.origin + ray.direction.normalized * ray.length;
            _output.SetValue(end);
          }
          else
          {
            Vector3 end = ray.origin + ray.direction.normalized * ray.length;
            _output.SetValue(end);
          }
          break;
          
        case Property.Id:
          _output.SetValue(ray.id);
          break;
          
        case Property.Length:
          _output.SetValue(ray.length);
          break;
          
        case Property.Origin:
          if (is2DRay)
          {
            Vector2 origin = ray.origin;
            _output.SetValue(origin);
          }
          else
          {
            Vector3 origin = ray.origin;
            _output.SetValue(origin);
          }
          break;
      }
    }      
  }
}
