/*
 * Reads one chosen property of a UI RawImage and writes it to _output. OnReset seeds _source with
 * a RawImage on the same GameObject. OnExecute resolves it through _sourceVar.GetComponent, and
 * _property selects one of twelve values. With no RawImage, nothing is written.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GameFlow
{
  [AddComponentMenu("")]
  [Help("en", "Gets a property of the specified Raw Image component.")]
  [Help("es", "Lee una propiedad del componente Raw Image especificado.")]
  public sealed class GetRawImageProperty : Function
  {
    /// <summary>
    /// Members are serialized by number, so inserting one in the middle shifts every saved
    /// selection after it.
    /// </summary>
    public enum Property
    {
      Canvas,
      CanvasRenderer,
      Color,
      DefaultMaterial,
      Depth,
      MainTexture,
      Maskable,
      Material,
      MaterialForRendering,
      RectTransform,
      Texture,
      UvRect
    }

    [SerializeField] private RawImage _source;
    [SerializeField] private Variable _sourceVar;
    [SerializeField] private Property _property;

    protected override void OnReset()
    {
      _source = gameObject.GetComponent<RawImage>();
    }

    protected override void OnExecute()
    {
      RawImage source = _sourceVar.GetComponent(_source);
      if (source == null)
      {
        return;
      }

      switch (_property)
      {
        case Property.Canvas:
          _output.SetValue(source.canvas);
          break;
          
        case Property.CanvasRenderer:
          _output.SetValue(source.canvasRenderer);
          break;
          
        case Property.Color:
          _output.SetValue(source.color);
          break;
          
        case Property.DefaultMaterial:
          _output.SetValue(source.defaultMaterial);
          break;
          
        case Property.Depth:
          _output.SetValue(source.depth);
          break;
          
        case Property.MainTexture:
          _output.SetValue(source.mainTexture);
          break;

        case Property.Maskable:
          _output.SetValue(source.maskable);
          break;
          
        case Property.Material:
          // Material reads the Graphic's material and DefaultMaterial the built-in fallback.
          // MaterialForRendering gives the material after modifiers such as a Mask have been
          // applied.
          _output.SetValue(source.material);
          break;
          
        case Property.MaterialForRendering:
          _output.SetValue(source.materialForRendering);
          break;
          
        case Property.RectTransform:
          _output.SetValue(source.rectTransform);
          break;
          
        case Property.Texture:
          _output.SetValue(source.texture);
          break;
          
        case Property.UvRect:
          // uvRect is a Rect in normalized texture coordinates; the default of (0, 0, 1, 1) shows
          // the whole texture.
          _output.SetValue(source.uvRect);
          break;
      }
    }
  }
}
