/*
 * Picks one item of the list returned by GetList at random and hands it to
 * GetItemFromList.ExecuteWith for writing to _output. A null or empty list writes nothing.
 */
using UnityEngine;

namespace GameFlow
{
  [AddComponentMenu("")]
  [Help("en", "Gets a random item from the specified List.")]
  [Help("es", "Devuelve un elemento aleatorio de la List especificada.")]
  public sealed class GetRandomItemFromList : ListFunction
  {
    protected override void OnExecute()
    {
      List list = GetList();
      if (list != null && list.Count > 0)
      {
        int index = UnityEngine.Random.Range(0, list.Count);
        GetItemFromList.ExecuteWith(list, index, _output);
      }
    }
  }
}
