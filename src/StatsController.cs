/*
 * Measures frame rate in real time through a lazily created singleton component on the plugin's
 * control object, which the static properties reach through instance, creating it on first use.
 * Update counts frames and, each time half a second of real time has passed, turns that count into
 * the current, maximum and running average FPS, while LateUpdate advances the frame counter.
 */
using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Controller for real-time stat measurements (i.e. FPS).
    /// </summary>
    [AddComponentMenu("")]
    [DisallowMultipleComponent]
    [HideInSelector]
    public sealed class StatsController : BaseBehaviour
    {
        static StatsController _instance;
        
        static StatsController instance
        {
            get { return _instance == null ? Init() : _instance; }
        }
        
        /// <summary>
        /// Get current value of FPS
        /// </summary>
        public static float currentFPS
        {
            get { return instance._currentFPS; }
        }
        
        /// <summary>
        /// Get maximum value of FPS
        /// </summary>
        public static float maxFPS
        {
            get { return instance._maxFPS; }
        }
        
        /// <summary>
        /// Get average value of FPS
        /// </summary>
        public static float averageFPS
        {
            get { return instance._averageFPS; }
        }
        
        /// <summary>
        /// Get current frame number
        /// </summary>
        public static int frame
        {
            get { return instance._frame; }
        }
        
        int _frame = 0;
        
        int _intervalFrames = 0;
        float _updateInterval = 0.5F;
        
        float _currentFPS;
        float _maxFPS;
        
        float _averageFPS;
        float _lastInterval;
        int _samples;
        float _avgsum;
        
        internal static StatsController Init()
        {
            if (_instance == null)
            {
                GameObject go = Plugin.controlGameObject;
                _instance = go.AddComponentOnlyOnce<StatsController>(); 
            }
    
            return _instance;
        }
        
        protected override void OnReset()
        {
            HideInInspector();
        }
        
        void Start()
        {
            // A component that is not the registered instance removes itself, so only one
            // controller measures.
            if (instance != this)
            {
                Destroy(this);
                return;
            }

            _lastInterval = Time.realtimeSinceStartup;
        }
        
        void Update()
        {
            _intervalFrames++;
            float now = Time.realtimeSinceStartup;
            if (now > _lastInterval + _updateInterval)
            {
                // Real time is used, so Time.timeScale does not distort the rate; for example 31
                // frames over 0.52 s gives about 59.6 FPS.
                _currentFPS = _intervalFrames / (now - _lastInterval);
                if (_currentFPS > _maxFPS)
                {
                    _maxFPS = _currentFPS;
                }
                _avgsum += _currentFPS;
                // The average is the mean of interval samples rather than of frames, so samples of
                // 60 and 30 give 45.
                _averageFPS = _avgsum / (++_samples);
                _intervalFrames = 0;
                _lastInterval = now;
            }
        }
        
        void LateUpdate()
        {
            _frame++;
        }
    }
}
