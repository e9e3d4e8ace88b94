/*
 * Writes a random point inside a 2D collider to _output, passing box and circle colliders to
 * RandomUtils.GetRandomPointInCollider2D.
 */
using UnityEngine;

namespace GameFlow
{
  [AddComponentMenu("")]
  [Help("en", "Gets a random point inside the space of the specified Collider2D.")]
  [Help("es", "Devuelve un punto aleatorio dentro del espacio del Collider2D.")]
  public sealed class GetRandomPointInCollider2D : Function
  {
    [SerializeField] private Collider2D _collider;
    [SerializeField] private Variable   _colliderVar;
    
    protected override void OnExecute()
    {
      Collider2D collider = _colliderVar.GetComponent(_collider);

      // The as cast gives null for a missing collider and for any other Collider2D type, such as a
      // polygon, so those cases leave the output unchanged.
      BoxCollider2D boxCollider = collider as BoxCollider2D;
      if (boxCollider != null)
      {
        _output.SetValue(RandomUtils.GetRandomPointInCollider2D(boxCollider));
        return;
      }
      
      CircleCollider2D circleCollider = collider as CircleCollider2D;
      if (circleCollider != null)
      {
        _output.SetValue(RandomUtils.GetRandomPointInCollider2D(circleCollider));
        return;
      }
    }
  }
}
