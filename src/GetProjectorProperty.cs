/*
 * Reads one chosen setting of a Unity Projector and writes it to the inherited _output. OnReset
 * seeds _source with a Projector on the same GameObject. OnExecute resolves the projector through
 * _sourceVar.GetComponent, and _property selects which of eight values is copied. A null projector
 * leaves the output untouched.
 */
using UnityEngine;

namespace GameFlow
{
  [AddComponentMenu("")]
  [Help("en", "Gets a property of the specified Projector component.")]
  [Help("es", "Lee una propiedad del componente Projector especificado.")]
  public sealed class GetProjectorProperty : Function
  {
    public enum Property
    {
      AspectRatio,
      FarClipPlane,
      FieldOfView,
      IgnoreLayers,
      Material,
      NearClipPlane,
      Orthographic,
      OrthographicSize
    }

    [SerializeField] private Projector  _source;
    [SerializeField] private Variable   _sourceVar;
    [SerializeField] private Property   _property;

    protected override void OnReset()
    {
      // GetComponent returns null when the GameObject has no Projector, so _source stays empty
      // until it is assigned by hand.
      _source = gameObject.GetComponent<Projector>();
    }

    protected override void OnExecute()
    {
      Projector projector = _sourceVar.GetComponent(_source);
      if (projector == null)
      {
        return;
      }

      switch (_property)
      {
        case Property.AspectRatio:
          _output.SetValue(projector.aspectRatio);
          break;

        case Property.FarClipPlane:
          _output.SetValue(projector.farClipPlane);
          break;

        case Property.FieldOfView:
          _output.SetValue(projector.fieldOfView);
          break;

        // ignoreLayers is an int bit mask with one bit per layer; for example, ignoring layers 0
        // and 3 gives 9.
        case Property.IgnoreLayers:
          _output.SetValue(projector.ignoreLayers);
          break;

        case Property.Material:
          _output.SetValue(projector.material);
          break;

        case Property.NearClipPlane:
          _output.SetValue(projector.nearClipPlane);
          break;

        case Property.Orthographic:
          _output.SetValue(projector.orthographic);
          break;

        case Property.OrthographicSize:
          _output.SetValue(projector.orthographicSize);
          break;
      }
    }
  }
}
