/*
 * Reads one chosen property of a Program component and writes it to the inherited _output. The
 * Program is obtained by passing the serialized _source to _sourceVar.GetComponent, and _property
 * picks which of four values is copied.
 */
using UnityEngine;

namespace GameFlow
{
  [AddComponentMenu("")]
  [Help("en", "Gets a property of the specified Program.")]
  [Help("es", "Lee una propiedad del programa (Program}) especificado.")]
  public sealed class GetProgramProperty : Function
  {
    /// <summary>
    /// Unity stores this enum by its numeric value, so reordering or inserting members changes what
    /// saved instances read.
    /// </summary>
    public enum Property
    {
      Finished,
      Id,
      IgnorePause,
      Executing
    }

    [SerializeField] private Program _source;
    [SerializeField] private Variable _sourceVar;
    [SerializeField] private Property _property;

    protected override void OnReset()
    {
      _source = gameObject.GetComponent<Program>();
    }

    protected override void OnExecute()
    {
      Program source = _sourceVar.GetComponent(_source);
      if (source == null)
      {
        return;
      }

      switch (_property)
      {
        case Property.Finished:
          _output.SetValue(source.finished);
          break;

        case Property.Id:
          _output.SetValue(source.id);
          break;

        case Property.IgnorePause:
          _output.SetValue(source.ignorePause);
          break;
          
        case Property.Executing:
          _output.SetValue(source.executing);
          break;
      }
    }
  }
}
