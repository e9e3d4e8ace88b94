/*
 * Builds a random Color between two bounds and writes it to _output, drawing red, green, blue and
 * alpha independently.
 */
using UnityEngine;

namespace GameFlow
{
  [AddComponentMenu("")]
  [Help("en", "Gets a random Color between the specified colors.")]
  [Help("es", "Devuelve un Color aleatorio entre los colores especificados.")]
  public sealed class GetRandomColor : Function
  {
    [SerializeField] private Color    _min = Color.black;
    [SerializeField] private Variable _minVar;
    [SerializeField] private Color    _max = Color.white;
    [SerializeField] private Variable _maxVar;

    protected override void OnExecute()
    {
      if (_output == null)
      {
        return;
      }
      
      Color min = _minVar.GetValue(_min);
      Color max = _maxVar.GetValue(_max);

      // Because each channel is drawn separately, black to white can give any color, not only
      // greys. The float overload of Random.Range includes both ends and also accepts a min above
      // max.
      float r = UnityEngine.Random.Range(min.r, max.r);
      float g = UnityEngine.Random.Range(min.g, max.g);
      float b = UnityEngine.Random.Range(min.b, max.b);
      float a = UnityEngine.Random.Range(min.a, max.a);
      
      _output.SetValue(new Color(r, g, b, a));
    }
  }
}
