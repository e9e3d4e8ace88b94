// Stand-in of the Unity engine, written from the callers in src/.
// No particles are simulated: the system keeps its settings and its play state, Emit adds to the
// particle count and Clear empties it. The module structs write through to their system.
namespace UnityEngine
{
    public enum ParticleSystemSimulationSpace { }

    public enum ParticleSystemStopBehavior { StopEmittingAndClear, StopEmitting }

    public sealed class ParticleSystem : Component
    {
        bool _playing, _paused;
        int _count;
        float _duration = 5f, _simulationSpeed = 1f;
        bool _loop = true, _playOnAwake = true, _emissionEnabled = true;
        int _maxParticles = 1000;
        MinMaxCurve _startDelay, _startLifetime = 5f, _startSpeed = 5f, _startSize = 1f, _startRotation,
            _gravityModifier, _rateOverTime = 10f;
        MinMaxGradient _startColor = Color.white;
        ParticleSystemSimulationSpace _simulationSpace;

        public struct MinMaxCurve
        {
            public float constantMax;

            public MinMaxCurve(float constant)
            {
                constantMax = constant;
            }

            /// <summary>
            /// Only a constant is kept, so the result is that constant at any time; Unity's curve
            /// also has curve and two-constant modes that vary with time.
            /// </summary>
            public float Evaluate(float time)
            {
                return constantMax;
            }

            public static implicit operator MinMaxCurve(float constant)
            {
                return new MinMaxCurve(constant);
            }
        }

        public struct MinMaxGradient
        {
            public Color color;

            public MinMaxGradient(Color color)
            {
                this.color = color;
            }

            public Color Evaluate(float time)
            {
                return color;
            }

            public static implicit operator MinMaxGradient(Color color)
            {
                return new MinMaxGradient(color);
            }
        }

        public struct MainModule
        {
            readonly ParticleSystem _s;

            internal MainModule(ParticleSystem s)
            {
                _s = s;
            }

            public float duration { get { return _s._duration; } set { _s._duration = value; } }
            public bool loop { get { return _s._loop; } set { _s._loop = value; } }
            public int maxParticles { get { return _s._maxParticles; } set { _s._maxParticles = value; } }
            public bool playOnAwake { get { return _s._playOnAwake; } set { _s._playOnAwake = value; } }
            public float simulationSpeed { get { return _s._simulationSpeed; } set { _s._simulationSpeed = value; } }
            public ParticleSystemSimulationSpace simulationSpace { get { return _s._simulationSpace; } set { _s._simulationSpace = value; } }
            public MinMaxCurve gravityModifier { get { return _s._gravityModifier; } set { _s._gravityModifier = value; } }
            public MinMaxCurve startDelay { get { return _s._startDelay; } set { _s._startDelay = value; } }
            public MinMaxCurve startLifetime { get { return _s._startLifetime; } set { _s._startLifetime = value; } }
            public MinMaxCurve startRotation { get { return _s._startRotation; } set { _s._startRotation = value; } }
            public MinMaxCurve startSize { get { return _s._startSize; } set { _s._startSize = value; } }
            public MinMaxCurve startSpeed { get { return _s._startSpeed; } set { _s._startSpeed = value; } }
            public MinMaxGradient startColor { get { return _s._startColor; } set { _s._startColor = value; } }
        }

        public struct EmissionModule
        {
            readonly ParticleSystem _s;

            internal EmissionModule(ParticleSystem s)
            {
                _s = s;
            }

            public bool enabled { get { return _s._emissionEnabled; } set { _s._emissionEnabled = value; } }
            public MinMaxCurve rateOverTime { get { return _s._rateOverTime; } set { _s._rateOverTime = value; } }
            /// <summary>
            /// Always 0 here, as no bursts can be set; Unity counts the bursts configured on the
            /// module.
            /// </summary>
            public int burstCount { get { return 0; } }
        }

        public MainModule main { get { return new MainModule(this); } }
        public EmissionModule emission { get { return new EmissionModule(this); } }
        public uint randomSeed { get; set; }
        public float time { get; set; }
        /// <summary>
        /// Particles never expire here: the count changes only through Emit, Clear and a Stop that
        /// clears, while in Unity particles die once their lifetime is over.
        /// </summary>
        public int particleCount { get { return _count; } }
        public bool isPlaying { get { return _playing; } }
        public bool isPaused { get { return _paused; } }
        public bool isStopped { get { return !_playing && !_paused; } }

        public void Play(bool withChildren = true)
        {
            ForEach(withChildren, s => { s._playing = true; s._paused = false; });
        }

        public void Pause(bool withChildren = true)
        {
            ForEach(withChildren, s => { if (s._playing) { s._playing = false; s._paused = true; } });
        }

        public void Stop(bool withChildren = true, ParticleSystemStopBehavior stopBehavior = ParticleSystemStopBehavior.StopEmitting)
        {
            ForEach(withChildren, s =>
            {
                s._playing = s._paused = false;
                s.time = 0f;
                if (stopBehavior == ParticleSystemStopBehavior.StopEmittingAndClear)
                    s._count = 0;
            });
        }

        public void Clear(bool withChildren = true)
        {
            ForEach(withChildren, s => s._count = 0);
        }

        public void Emit(int count)
        {
            _count = Mathf.Clamp(_count + count, 0, _maxParticles);
        }

        void ForEach(bool withChildren, System.Action<ParticleSystem> action)
        {
            action(this);
            if (withChildren)
                foreach (var s in GetComponentsInChildren<ParticleSystem>())
                    if (s != this)
                        action(s);
        }
    }
}
