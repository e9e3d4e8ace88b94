/*
 * Writes a random vector between min and max to _output, as a Vector3 or a Vector2 depending on
 * _outputType.
 */
using UnityEngine;

namespace GameFlow
{
  [AddComponentMenu("")]
  [Help("en", "Gets a random Vector2 or Vector3 value.")]
  [Help("es", "Devuelve un valor Vector2 o Vector3 aleatorio.")]
  public sealed class GetRandomVector : Function
  {
    /// <summary>
    /// The enum is stored by number with Vector3 as 0, so a new instance defaults to Vector3
    /// output.
    /// </summary>
    public enum OutputType
    {
      Vector3,
      Vector2
    }
    
    [SerializeField] private OutputType _outputType;
    [SerializeField] private Vector3  _min = Vector3.zero;
    [SerializeField] private Variable _minVar;
    [SerializeField] private Vector3  _max = new Vector3(1.0f, 1.0f, 1.0f);
    [SerializeField] private Variable _maxVar;
    
    public Vector3 min
    {
      get { return _minVar.GetValue(_min); }
    }
    
    public Vector3 max
    {
      get { return _maxVar.GetValue(_max); }
    }
    
    protected override void OnExecute()
    {
      if (_output == null)
      {
        return;
      }

      switch (_outputType)
      {
        case OutputType.Vector3:
          _output.SetValue(RandomUtils.GetRandomVector3(min, max));
          break;
          
        case OutputType.Vector2:
          // min and max are Vector3, so passing them to GetRandomVector2 converts them implicitly
          // and drops z; only x and y bound the result.
          _output.SetValue(RandomUtils.GetRandomVector2(min, max));
          break;
      }
    }
  }
}
