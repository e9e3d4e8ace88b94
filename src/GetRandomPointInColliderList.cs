/*
 * Chooses one entry of the list returned by GetList at random and, when it is a box or sphere
 * Collider, writes a random point inside it to _output.
 */
using UnityEngine;

namespace GameFlow
{
  [AddComponentMenu("")]
  [Help("en", "Gets a random point in any Collider of the specified List.")]
  [Help("es", "Devuelve un punto aleatorio en cualquier Collider de la List especificada.")]
  public sealed class GetRandomPointInColliderList : ListFunction
  {
    protected override void OnExecute()
    {
      if (_output != null)
      {
        List list = GetList();
        Collider collider = null;
        
        if (list != null && list.Count > 0)
        {
          int index = UnityEngine.Random.Range(0, list.Count);
          // Only one draw is made: if the chosen entry is not a Collider, or is another collider
          // type, nothing is written and no other entry is tried.
          collider = list.GetObjectAt(index) as Collider;
        }

        BoxCollider boxCollider = collider as BoxCollider;
        if (boxCollider != null)
        {
          _output.SetValue(RandomUtils.GetRandomPointInCollider(boxCollider));
          return;
        }
      
        SphereCollider sphereCollider = collider as SphereCollider;
        if (sphereCollider != null)
        {
          _output.SetValue(RandomUtils.GetRandomPointInCollider(sphereCollider));
          return;
        }
      }
    }
  }
}
