// Stand-in of the Unity engine, written from the callers in src/: the clock that the frame loop advances.
namespace UnityEngine
{
    public static class Time
    {
        internal static double timeD, fixedTimeD, unscaledTimeD, levelLoadTime;
        internal static bool inFixedStep;
        static float _deltaTime, _unscaledDeltaTime, _smoothDeltaTime, _timeScale = 1f;

        public static float time { get { return inFixedStep ? (float)fixedTimeD : (float)timeD; } }
        public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : _deltaTime; } }
        public static float fixedTime { get { return (float)fixedTimeD; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float unscaledTime { get { return (float)unscaledTimeD; } }
        public static float unscaledDeltaTime { get { return _unscaledDeltaTime; } }
        public static float smoothDeltaTime { get { return _smoothDeltaTime; } }
        public static float realtimeSinceStartup { get { return (float)unscaledTimeD; } }
        public static float timeSinceLevelLoad { get { return (float)(timeD - levelLoadTime); } }
        public static float timeScale { get { return _timeScale; } set { _timeScale = value < 0f ? 0f : value; } }
        public static float maximumDeltaTime { get; set; } = 1f / 3f;
        public static int captureFramerate { get; set; }
        public static int frameCount { get; internal set; }
        public static int renderedFrameCount { get { return frameCount; } }

        // With a capture frame rate a frame lasts 1/rate whatever the host's step; game time advances by
        // at most maximumDeltaTime a frame.
        internal static void Advance(float dt)
        {
            if (captureFramerate > 0) dt = 1f / captureFramerate;
            _unscaledDeltaTime = dt;
            _deltaTime = System.Math.Min(dt, maximumDeltaTime) * _timeScale;
            _smoothDeltaTime = frameCount == 0 ? _deltaTime : _smoothDeltaTime + (_deltaTime - _smoothDeltaTime) * 0.2f;
            unscaledTimeD += dt;
            timeD += _deltaTime;
        }

        internal static void Reset()
        {
            timeD = fixedTimeD = unscaledTimeD = levelLoadTime = 0;
            _deltaTime = _unscaledDeltaTime = _smoothDeltaTime = 0f;
            _timeScale = 1f;
            fixedDeltaTime = 0.02f;
            maximumDeltaTime = 1f / 3f;
            captureFramerate = 0;
            frameCount = 0;
            inFixedStep = false;
        }
    }
}
