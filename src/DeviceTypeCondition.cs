/*
 * Tests the device category reported by SystemInfo.deviceType; phones and tablets report Handheld,
 * which is what the mobile comparisons check.
 */
using System;
using UnityEngine;

namespace GameFlow {
  [Help("en", "Evaluates the kind of device the application is running on.")]
  [Help("es", "Evalúa el tipo de dispositivo en el que se esta ejecutando la aplicación.")]
  [AddComponentMenu("")]
  public sealed class DeviceTypeCondition : Condition {
    public enum Comparison {
      IsDesktop,
      IsNotDesktop,
      IsMobile,
      IsNotMobile,
      IsConsole,
      IsNotConsole,
    }

    [SerializeField] Comparison _comparison;

    protected override bool OnEvaluate() {
      switch (_comparison) {
        case Comparison.IsDesktop:
          // Each negated comparison is the plain opposite, so on a device reporting Unknown all
          // three "IsNot" tests are true and all positive tests false.
          return (SystemInfo.deviceType == DeviceType.Desktop);
        case Comparison.IsNotDesktop:
          return (SystemInfo.deviceType != DeviceType.Desktop);
        case Comparison.IsMobile:
          return (SystemInfo.deviceType == DeviceType.Handheld);
        case Comparison.IsNotMobile:
          return (SystemInfo.deviceType != DeviceType.Handheld);
        case Comparison.IsConsole:
          return (SystemInfo.deviceType == DeviceType.Console);
        case Comparison.IsNotConsole:
          return (SystemInfo.deviceType != DeviceType.Console);
      }
      // Reached only for a comparison value outside the enum.
      return false;
    }
  }
}
