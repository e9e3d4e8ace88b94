/*
 * Checks the global mute flag on the AudioController singleton; a comparison value outside the
 * enum yields false.
 */
using UnityEngine;

namespace GameFlow {
  [Help("en", "Evaluates general audio properties.")]
  [Help("es", "Evalúa propiedades generales de audio.")]
  [AddComponentMenu("")]
  public sealed class AudioCondition : Condition {
    public enum Comparison {
      IsMuted,
      IsNotMuted
    }

    [SerializeField] Comparison _comparison;

    protected override bool OnEvaluate() {
      switch (_comparison) {
        case Comparison.IsMuted:
          // The flag is read on every evaluation rather than stored.
          return AudioController.instance.mute;

        case Comparison.IsNotMuted:
          return !AudioController.instance.mute;
      }
      return false;
    }
  }
}
