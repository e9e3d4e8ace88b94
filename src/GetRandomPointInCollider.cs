/*
 * Writes a random point inside a Collider to _output, handing box and sphere colliders to
 * RandomUtils.GetRandomPointInCollider.
 */
using UnityEngine;

namespace GameFlow
{
  [AddComponentMenu("")]
  [Help("en", "Gets a random point inside the space of the specified Collider.")]
  [Help("es", "Devuelve un punto aleatorio dentro del espacio del Collider.")]
  public sealed class GetRandomPointInCollider : Function
  {
    [SerializeField] private Collider _target;
    [SerializeField] private Variable _targetVar;
    
    protected override void OnExecute()
    {
      Collider target = _targetVar.GetComponent(_target);

      // The as cast yields null both for a null target and for any other collider type, so only
      // box and sphere colliders produce output; anything else writes nothing.
      BoxCollider boxCollider = target as BoxCollider;
      if (boxCollider != null)
      {
        _output.SetValue(RandomUtils.GetRandomPointInCollider(boxCollider));
        return;
      }
      
      SphereCollider sphereCollider = target as SphereCollider;
      if (sphereCollider != null)
      {
        _output.SetValue(RandomUtils.GetRandomPointInCollider(sphereCollider));
        return;
      }
    }
  }
}
