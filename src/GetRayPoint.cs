/*
 * Takes the Ray read through _rayVar, converts it with ToUnityRay and writes the point at the
 * given distance along it to _output. The point is written as a Vector3 or a Vector2 depending on
 * the ray's type.
 */
using UnityEngine;

namespace GameFlow
{
  [AddComponentMenu("")]
  [Help("en", "Returns the position of the point at the given distance along the specified Ray.")]
  [Help("es", "Devuelve la posición del punto situado a la distancia dada a lo largo del rayo (Ray) especificado.")]
  public sealed class GetRayPoint : Function
  {
    [SerializeField] private Ray _ray;
    [SerializeField] private Variable _rayVar;
    [SerializeField] private float _distance = 10.0f;
    [SerializeField] private Variable _distanceVar;
    
    protected override void OnExecute()
    {
      if (_output == null)
      {
        return;
      }
      
      // The as cast yields null when the value is not a Ray, and in that case nothing is written.
      Ray ray = _rayVar.GetValue(_ray) as Ray;
      if (ray == null)
      {
        return;
      }

      float distance = _distanceVar.GetValue(_distance);
      switch (ray.rayType)
      {
        case Ray.RayType.Ray3D:
          Vector3 v3 = ray.ToUnityRay().GetPoint(distance);
          _output.SetValue(v3);
          break;
          
        case Ray.RayType.Ray2D:
          // The point is stored in a Vector2 so that the output receives a 2D value.
          Vector2 v2 = ray.ToUnityRay().GetPoint(distance);
          _output.SetValue(v2);
          break;
      }
    }
  }
}
