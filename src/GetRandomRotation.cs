/*
 * Writes a random Vector3 between min and max to _output through RandomUtils.GetRandomVector3,
 * reading each bound from its Variable.
 */
using UnityEngine;

namespace GameFlow
{
  [AddComponentMenu("")]
  [Help("en", "Gets a random Vector3 representing a rotation.")]
  [Help("es", "Devuelve un valor Vector3 aleatorio representando una rotación.")]
  public sealed class GetRandomRotation : Function
  {
    /// <summary>
    /// The default bounds run from -359.99 to 360 on every axis.
    /// </summary>
    [SerializeField] private Vector3  _min = new Vector3(-359.99f, -359.99f, -359.99f);
    [SerializeField] private Variable _minVar;
    [SerializeField] private Vector3  _max = new Vector3(360.0f, 360.0f, 360.0f);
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
      
      _output.SetValue(RandomUtils.GetRandomVector3(min, max));
    }
  }
}
