/*
 * Writes one chosen setting of a ParticleSystem, picked by _property. Each setting has its own
 * serialized default field, which _valueVar can override. The target is resolved from _targetVar,
 * with _target as the fallback, and the action stops when neither gives a ParticleSystem. Most
 * settings go through the main module. Emission settings go through the emission module, and the
 * random seed and time are set on the system directly.
 */
using UnityEngine;

namespace GameFlow {

  [Help("en", "Sets a property of the specified ParticleSystem.")]
  [Help("es", "Modifica una propiedad del componente ParticleSystem especificado.")]
  [AddComponentMenu("")]
  public sealed class SetParticleSystemProperty : Action {

    #region Public Enums
    /// <summary>
    /// Selects which setting OnExecute writes. Each member maps to one case of the switch.
    /// </summary>
    public enum Property {
      EmissionRate,
      EmissionEnabled,
      GravityModifier,
      Loop,
      MaxParticles,
      PlaybackSpeed,
      PlayOnAwake,
      RandomSeed,
      SimulationSpace,
      StartColor,
      StartDelay,
      StartLifetime,
      StartRotation,
      StartSize,
      StartSpeed,
      Time,
      EmissionType,
    }
    #endregion

    #region Private Fields
    [SerializeField] private ParticleSystem _target;
    [SerializeField] private Variable _targetVar;
    [SerializeField] private Property _property;
    /// <summary>
    /// One default per setting. Only the field that matches _property is read, so the others keep
    /// whatever was serialized.
    /// </summary>
    [SerializeField] private float _emissionRateValue;
    [SerializeField] private bool _enableEmissionValue;
    [SerializeField] private float _gravityModifierValue;
    [SerializeField] private bool _loopValue;
    [SerializeField] private int _maxParticlesValue;
    [SerializeField] private float _playbackSpeedValue;
    [SerializeField] private bool _playOnAwakeValue;
    [SerializeField] private int _randomSeedValue;
    [SerializeField] private ParticleSystemSimulationSpace _simulationSpaceValue;
    [SerializeField] private Color _startColorValue;
    [SerializeField] private float _startDelayValue;
    [SerializeField] private float _startLifetimeValue;
    [SerializeField] private float _startRotationValue;
    [SerializeField] private float _startSizeValue;
    [SerializeField] private float _startSpeedValue;
    [SerializeField] private float _timeValue;
    /// <summary>
    /// Shared override for whichever setting is selected. Its value must fit that setting's type.
    /// </summary>
    [SerializeField] private Variable _valueVar;
    #endregion

    #region Protected Methods
    protected override void OnReset() {
      // Defaults the target to a ParticleSystem on the same GameObject when the component is
      // reset.
      _target = gameObject.GetComponent<ParticleSystem>();
    }

    protected override void OnExecute() {
      ParticleSystem particleSystem = _targetVar.GetComponent<ParticleSystem>(_target);
      if (particleSystem == null) return;

      ParticleSystem.EmissionModule emission;
      // The module structs act as handles to the particle system, so setting properties on these
      // local copies changes the system itself.
      var main = particleSystem.main;

      switch (_property) {
        case Property.EmissionRate:
          emission = particleSystem.emission;
          // The float becomes a constant MinMaxCurve, so a value of 10 gives a steady 10 particles
          // per second over time.
          emission.rateOverTime = new ParticleSystem.MinMaxCurve(_valueVar.GetValue(_emissionRateValue));
          break;
        case Property.EmissionEnabled:
          emission = particleSystem.emission;
          emission.enabled = _valueVar.GetValue(_enableEmissionValue);
          break;
        case Property.EmissionType:
          break;
        case Property.GravityModifier:
          main.gravityModifier = (ParticleSystem.MinMaxCurve)_valueVar.GetValue(_gravityModifierValue);
          break;
        case Property.Loop:
          main.loop = _valueVar.GetValue(_loopValue);
          break;
        case Property.MaxParticles:
          main.maxParticles = _valueVar.GetValue(_maxParticlesValue);
          break;
        case Property.PlaybackSpeed:
          // PlaybackSpeed is written to the main module's simulationSpeed.
          main.simulationSpeed = _valueVar.GetValue(_playbackSpeedValue);
          break;
        case Property.PlayOnAwake:
          main.playOnAwake = _valueVar.GetValue(_playOnAwakeValue);
          break;
        case Property.RandomSeed:
          // The int is cast to uint, so a negative seed wraps around; for example, -1 becomes
          // 4294967295.
          particleSystem.randomSeed = (uint)_valueVar.GetValue(_randomSeedValue);
          break;
        case Property.SimulationSpace:
          // Casting through object unboxes the result of GetValue to the simulation-space enum.
          main.simulationSpace = (ParticleSystemSimulationSpace)(object)_valueVar.GetValue(_simulationSpaceValue);
          break;
        case Property.StartColor:
          // The single Color becomes a constant MinMaxGradient, replacing any gradient or random
          // start color.
          main.startColor = (ParticleSystem.MinMaxGradient)_valueVar.GetValue(_startColorValue);
          break;
        case Property.StartDelay:
          main.startDelay = (ParticleSystem.MinMaxCurve)_valueVar.GetValue(_startDelayValue);
          break;
        case Property.StartLifetime:
          main.startLifetime = (ParticleSystem.MinMaxCurve)_valueVar.GetValue(_startLifetimeValue);
          break;
        case Property.StartRotation:
          main.startRotation = (ParticleSystem.MinMaxCurve)_valueVar.GetValue(_startRotationValue);
          break;
        case Property.StartSize:
          main.startSize = (ParticleSystem.MinMaxCurve)_valueVar.GetValue(_startSizeValue);
          break;
        case Property.StartSpeed:
          main.startSpeed = (ParticleSystem.MinMaxCurve)_valueVar.GetValue(_startSpeedValue);
          break;
        case Property.Time:
          // Sets the playback position of the system, in seconds.
          particleSystem.time = _valueVar.GetValue(_timeValue);
          break;
      }
    }
    #endregion

  }

}
