/*
 * Reports whether a non-mouse key is held or was pressed this frame, using Unity's legacy Input
 * class.
 */
using System;
using UnityEngine;

namespace GameFlow {
  [Help("en", "Evaluates whether any key is or has been just pressed.")]
  [Help("es", "Evalúa si está siendo o acaba de ser pulsada cualquier tecla.")]
  [AddComponentMenu("")]
  public sealed class AnyKeyCondition : Condition {
    public enum Comparison {
      IsDown,
      IsJustDown,
    }

    [SerializeField] Comparison _comparison;

    protected override bool OnEvaluate() {
      bool isDownFirstTime = false;
      bool isDown = false;

      // Clicks are filtered out: a key pressed in the same frame as a left click fails here and,
      // since the button is also held, fails the next branch too, so that frame reads as no key.
      if (Input.anyKeyDown &&
          !Input.GetMouseButtonDown(0) &&
          !Input.GetMouseButtonDown(1) &&
          !Input.GetMouseButtonDown(2)) {
        isDownFirstTime = true;
        isDown = true;
      }
      else if (Input.anyKey &&
               !Input.GetMouseButton(0) &&
               !Input.GetMouseButton(1) &&
               !Input.GetMouseButton(2)) {
        isDownFirstTime = false;
        isDown = true;
      }

      switch (_comparison) {
        case Comparison.IsDown:
          return isDown;
        case Comparison.IsJustDown:
          return (isDown && isDownFirstTime);
      }
      return false;
    }
  }
}
