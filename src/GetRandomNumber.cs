/*
 * Writes a random float or integer between a minimum and a maximum to _output, with each bound
 * read through its Variable.
 */
using UnityEngine;

namespace GameFlow
{
  [AddComponentMenu("")]
  [Help("en", "Gets a random number in the specified numeric range.")]
  [Help("es", "Devuelve un número aleatorio en el rango numérico especificado.")]
  public sealed class GetRandomNumber : Function
  {
    public enum OutputType
    {
      Float,
      Integer
    }
    
    [SerializeField] private OutputType _outputType;
    [SerializeField] private float   _min;
    [SerializeField] private Variable _minVar;
    [SerializeField] private Variable _maxVar;
    [SerializeField] private float   _max = 1.0f;

    protected override void OnExecute()
    {
      if (_output != null)
      {
        float min = _minVar.GetValue(_min);
        float max = _maxVar.GetValue(_max);

        switch (_outputType)
        {
          case OutputType.Float:
            _output.SetValue(UnityEngine.Random.Range(min, max));
            break;
            
          case OutputType.Integer:
            // The int overload of Random.Range excludes its upper bound, hence the + 1. The casts
            // truncate toward zero, so a min of 1.7 and a max of 3.9 give Range(1, 4), which
            // returns 1, 2 or 3.
            _output.SetValue(UnityEngine.Random.Range((int)min, (int)max + 1));
            break;
        }
      }
    }
  }
}
