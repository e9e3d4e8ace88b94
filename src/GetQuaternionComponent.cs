/*
 * Extracts one of the four raw components x, y, z or w of a quaternion and writes it as a float to
 * the inherited _output.
 */
using UnityEngine;

namespace GameFlow
{
  [AddComponentMenu("")]
  [Help("en", "Gets a component of the specified quaternion.")]
  [Help("es", "Lee una componente del quaternion especificado.")]
  public sealed class GetQuaternionComponent : Function
  {
    [SerializeField] private Quaternion _quaternion;
    [SerializeField] private Variable _quaternionVar;
    [SerializeField] private QuaternionComponent _quaternionComponent;

    protected override void OnExecute()
    {
      // These are the stored quaternion numbers, not Euler angles: the identity rotation gives x,
      // y and z of 0 and w of 1.
      Quaternion quaternion = _quaternionVar.GetValue(_quaternion);
      switch (_quaternionComponent)
      {
        case QuaternionComponent.X:
          _output.SetValue(quaternion.x);
          break;
          
        case QuaternionComponent.Y:
          _output.SetValue(quaternion.y);
          break;
          
        case QuaternionComponent.Z:
          _output.SetValue(quaternion.z);
          break;
          
        case QuaternionComponent.W:
          _output.SetValue(quaternion.w);
          break;
      }
    }
  }
}
