/*
 * Reads one chosen setting or state of a ParticleSystem and writes it to the output variable.
 * OnReset seeds _source with the ParticleSystem on this GameObject. OnExecute resolves it through
 * _sourceVar with that field as the fallback. Depending on _property, it then reads from the main
 * module, the emission module or the system itself. Curve and gradient settings are reduced to
 * single values before they are written.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("")]
    [Help("en", "Gets a property of the specified ParticleSystem component.")]
    [Help("es", "Lee una propiedad del componente ParticleSystem especificado.")]
    public sealed class GetParticleSystemProperty : Function
    {
        /// <summary>
        /// The members are not in the switch's order, and EmissionBurstCount and EmissionType come
        /// last. Unity serializes enum fields by their numeric value, so inserting members earlier
        /// would change what existing blocks select.
        /// </summary>
        public enum Property
        {
            Duration,
            EmissionRate,
            EmissionEnabled,
            GravityModifier,
            IsPaused,
            IsPlaying,
            IsStopped,
            Loop,
            MaxParticles,
            ParticleCount,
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
            EmissionBurstCount,
            EmissionType
        }

        [SerializeField] private ParticleSystem _source;
        [SerializeField] private Variable _sourceVar;
        [SerializeField] private Property _property;

        protected override void OnReset()
        {
            _source = gameObject.GetComponent<ParticleSystem>();
        }

        protected override void OnExecute()
        {
            ParticleSystem source = _sourceVar.GetComponent<ParticleSystem>(_source);
            if (source == null)
            {
                return;
            }
            // The main module is fetched once and shared by every case that reads timing, looping,
            // capacity or start values.
            var main = source.main;

            switch (_property)
            {
                case Property.Duration:
                    _output.SetValue(main.duration);
                    break;

                case Property.EmissionBurstCount:
                    _output.SetValue(source.emission.burstCount);
                    break;

                case Property.EmissionEnabled:
                    _output.SetValue(source.emission.enabled);
                    break;

                case Property.EmissionRate:
                    // A MinMaxCurve's constantMax is its constant in Constant mode and the upper
                    // bound in the two-constant mode. A rate set between 5 and 10 therefore
                    // reports 10.
                    _output.SetValue(source.emission.rateOverTime.constantMax);
                    break;

                case Property.EmissionType:
                    break;

                case Property.GravityModifier:
                    // Reports constantMax, as EmissionRate does: the constant for a constant curve.
                    _output.SetValue(main.gravityModifier.constantMax);
                    break;

                case Property.IsPaused:
                    _output.SetValue(source.isPaused);
                    break;

                case Property.IsPlaying:
                    _output.SetValue(source.isPlaying);
                    break;

                case Property.IsStopped:
                    _output.SetValue(source.isStopped);
                    break;

                case Property.Loop:
                    _output.SetValue(main.loop);
                    break;

                case Property.MaxParticles:
                    _output.SetValue(main.maxParticles);
                    break;

                case Property.ParticleCount:
                    _output.SetValue(source.particleCount);
                    break;

                case Property.PlaybackSpeed:
                    // PlaybackSpeed is served by the main module's simulationSpeed.
                    _output.SetValue(main.simulationSpeed);
                    break;

                case Property.PlayOnAwake:
                    _output.SetValue(main.playOnAwake);
                    break;

                case Property.RandomSeed:
                    // randomSeed is unsigned, and the cast keeps its bits. Seeds above
                    // int.MaxValue come out negative; for example, 4294967295 becomes -1.
                    _output.SetValue((int)source.randomSeed);
                    break;

                case Property.SimulationSpace:
                    _output.SetValue(main.simulationSpace);
                    break;

                case Property.StartColor:
                    // Start values are sampled with Evaluate(0), the value at the start of the
                    // curve or gradient. A single number or color therefore stands in for a
                    // setting that may vary.
                    _output.SetValue(main.startColor.Evaluate(0));
                    break;

                case Property.StartDelay:
                    _output.SetValue(main.startDelay.Evaluate(0));
                    break;

                case Property.StartLifetime:
                    _output.SetValue(main.startLifetime.Evaluate(0));
                    break;

                case Property.StartRotation:
                    _output.SetValue(main.startRotation.Evaluate(0));
                    break;

                case Property.StartSize:
                    _output.SetValue(main.startSize.Evaluate(0));
                    break;

                case Property.StartSpeed:
                    _output.SetValue(main.startSpeed.Evaluate(0));
                    break;

                case Property.Time:
                    // The system's playback position in seconds.
                    _output.SetValue(source.time);
                    break;
            }
        }
    }
}
