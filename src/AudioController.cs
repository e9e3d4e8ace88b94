/*
 * Provides one audio service on the shared control GameObject: a pool of eight effect sources and
 * a pool of two music sources. Init builds both pools once; it runs at load and again on any
 * access to instance while _instance is null. PlayFX and PlayMusic pick the next source in their
 * pool round-robin, so new sounds reuse the oldest slot. With fading, PlayMusic ramps the chosen
 * source up while Update ramps every other playing music source down from its captured volume, all
 * driven by one InternalTimer. Scene loads refresh the AudioListener reference that LateUpdate
 * follows.
 */
namespace GameFlow
{
    using UnityEngine;
    using UnityEngine.SceneManagement;

    [DisallowMultipleComponent, HideInSelector, AddComponentMenu("")]
    public sealed class AudioController : BaseBehaviour
    {
        /// <summary>
        /// Cursors start at -1 so the first call uses slot 0; the pool sizes are read only by Setup
        /// and by the wrap test.
        /// </summary>
        static int
            _fxSourcesMax = 8,
            _fxCursor = -1;

        static int
            _musicSourcesMax = 2,
            _musicCursor = -1;

        static AudioController _instance;
        static AudioSource[] _fxSources;
        static AudioSource[] _musicSources;
        /// <summary>
        /// Holds the volume of each music source at the start of a fade, indexed like
        /// _musicSources; these values are the start points of the fade-outs.
        /// </summary>
        static float[] _musicVolumes;

        InternalTimer _timer;
        /// <summary>
        /// The source being faded in; StopMusicSources and the fade-out loop skip it.
        /// </summary>
        AudioSource _mainMusic;
        AudioListener _audioListener;

        bool
            _mute,
            _fxMute,
            _musicMute,
            _fadingEnabled;

        float
            _startVolume,
            _endVolume,
            _volume = 1.0f;

        public static AudioController instance { get { Init(); return _instance; } }
        public bool mute
        {
            get { return _mute; }
            // Muting writes 0 to the global AudioListener volume while _volume keeps the level, so
            // unmuting restores it.
            set { _mute = value; AudioListener.volume = _mute? 0f: _volume; }
        }

        public float volume
        {
            get { return _volume; }
            // While muted, the new level is only stored; the mute setter applies it on unmute.
            set { _volume = value; if (_mute == false)AudioListener.volume = _volume; }
        }

        public bool fxMute
        {
            get { return _fxMute; }
            set { _fxMute = value; SetSourcesMute(_fxSources, _fxMute); }
        }

        public bool musicMute
        {
            get { return _musicMute; }
            set { _musicMute = value; SetSourcesMute(_musicSources, _musicMute); }
        }

        void Setup()
        {
            GetAudioListenerReference();

            _fxSources = AddAudioSources(Plugin.controlGameObject, _fxSourcesMax, fxMute);
            _musicSources = AddAudioSources(Plugin.controlGameObject, _musicSourcesMax, musicMute);
            _musicVolumes = new float[_musicSources.Length];

            CaptureMusicVolumes();

            _timer = new InternalTimer(0f);

            // Removing the handler before adding it keeps a repeated Setup from registering it
            // twice.
            SceneManager.sceneLoaded -= OnSceneLoaded;
            SceneManager.sceneLoaded += OnSceneLoaded;
        }

        void GetAudioListenerReference()
        {
            // Unity's overloaded null test is also true for a destroyed listener, so a reference
            // lost with an unloaded scene is looked up again on the next scene load.
            if (_audioListener != null)
                return;

            // The main camera's listener is preferred; otherwise the first AudioListener that
            // FindObjectsOfType returns is used, or none.
            var mainCamera = Camera.main;

            if (mainCamera != null)
            {
                _audioListener = mainCamera.gameObject.GetComponent<AudioListener>();
            }

            if (_audioListener == null)
            {
                AudioListener[] audioListeners = Object.FindObjectsOfType<AudioListener>();

                if (audioListeners.Length > 0)
                {
                    _audioListener = audioListeners[0];
                }
            }
        }

        void OnSceneLoaded(Scene scene, LoadSceneMode mode)
        {
            GetAudioListenerReference();
        }

        void LateUpdate()
        {
            if (_audioListener != null)
                gameObject.transform.position = _audioListener.gameObject.transform.position;
        }

        protected override void OnReset()
        {
            HideInInspector();
        }

        [RuntimeInitializeOnLoadMethod]
        static void Init()
        {
            if (_instance == null)
            {
                _instance = Plugin.controlGameObject.AddComponentOnlyOnce<AudioController>();
                _instance.Setup();
            }
        }

        static AudioSource[] AddAudioSources(GameObject gameObject, int count, bool mute)
        {
            var sources = new AudioSource[count];

            for (var i = 0; i < count; i++)
            {
                var audioSource = gameObject.AddComponentWithUndo<AudioSource>();
                sources[i] = audioSource;

                // AddComponentWithUndo may give null; the slot then stays null, and each player
                // checks for it.
                if (audioSource != null)
                {
                    audioSource.volume = 1.0f;
                    audioSource.minDistance = 10f;
                    // A spatial blend of 0 makes the source fully 2D.
                    audioSource.spatialBlend = 0f;
                    audioSource.mute = mute;
                }
            }

            return sources;
        }

        static void CaptureMusicVolumes()
        {
            for (var i = 0; i < _musicSources.Length; i++)
            {
                var source = _musicSources[i];
                _musicVolumes[i] = source.volume;
            }
        }

        public void PlayFX(AudioClip audioClip, float volume = 1f, bool loop = false)
        {
            // Example with 8 sources: cursor 7 wraps to 0. The cursor advances before the checks,
            // so a disabled or inactive source still uses up its turn and that sound is dropped.
            _fxCursor = (_fxCursor + 1 == _fxSourcesMax) ? 0 : _fxCursor + 1;

            var audioSource = _fxSources[_fxCursor];

            if (audioSource == null || !audioSource.enabled || !audioSource.gameObject.activeSelf)
                return;

            audioSource.mute = fxMute;
            audioSource.loop = loop;
            // Looping needs the clip set on the source. One-shots instead keep the source at full
            // volume and pass the clamped level as PlayOneShot's scale, so several one-shots can
            // overlap on one source.
            if (loop)
            {
                audioSource.clip = audioClip;
                audioSource.volume = ClampVolume(volume);
                audioSource.Play();
            }
            else
            {
                audioSource.volume = 1f;
                audioSource.PlayOneShot(audioClip, ClampVolume(volume));
            }
        }

        /// <summary>
        /// Plays whatever clip the caller's source already holds, using the FX mute state.
        /// </summary>
        public void PlayFXAtSource(AudioSource audioSource, float volume = 1f, bool loop = false)
        {
            if (audioSource != null && audioSource.enabled && audioSource.gameObject.activeSelf)
            {
                audioSource.volume = ClampVolume(volume);
                audioSource.mute = fxMute;
                audioSource.loop = loop;
                audioSource.Play();
            }
        }

        public void PlayMusic(AudioClip audioClip, float volume = 1f, bool loop = false, float fading = 0f)
        {
            _musicCursor = (_musicCursor + 1 == _musicSourcesMax) ? 0 : _musicCursor + 1;

            var audioSource = _musicSources[_musicCursor];

            if (audioSource == null || !audioSource.enabled || !audioSource.gameObject.activeSelf)
                return;

            audioSource.clip = audioClip;
            audioSource.mute = musicMute;
            audioSource.loop = loop;

            if (fading > 0.0f)
            {
                // On the fade-in path, the source starts silent and becomes _mainMusic, so the
                // fade loop ramps it from 0 to volume while fading out the others.
                _mainMusic = audioSource;
                _startVolume = 0f;
                _endVolume = volume;
                _mainMusic.volume = 0f;
                EnableFading(fading);
            }
            else
            {
                // Clearing _mainMusic first makes StopMusicSources stop every playing music
                // source, including the chosen one, which Play restarts below.
                _mainMusic = null;
                _fadingEnabled = false;
                StopMusicSources();
                audioSource.volume = ClampVolume(volume);
            }

            audioSource.Play();
        }

        void StopMusicSources()
        {
            for (var i = 0; i < _musicSources.Length; i++)
            {
                var source = _musicSources[i];

                if (source != null && source != _mainMusic && source.isPlaying)
                {
                    source.Stop();
                }
            }
        }

        void EnableFading(float fadeDuration)
        {
            // Captures current volumes after the caller has set up _mainMusic, so each fade-out
            // starts from that source's present level.
            CaptureMusicVolumes();

            _timer = new InternalTimer(fadeDuration);
            _timer.Restart();
            _fadingEnabled = true;
        }

        public void StopMusic(float fadeDuration = 0f)
        {
            // With no main source, the fade loop only fades sources out.
            _mainMusic = null;

            if (fadeDuration > 0f)
            {
                EnableFading(fadeDuration);
            }
            else
            {
                StopMusicSources();
                _fadingEnabled = false;
            }
        }

        void Update()
        {
            if (!_fadingEnabled) return;

            // Mathf.Lerp clamps its factor to 0..1. Example: a captured volume of 0.8 and an
            // elapsedUnit of 0.5 give 0.4; a source whose volume reaches about 0 is stopped.
            for (var i = 0; i < _musicSources.Length; i++)
            {
                var audioSource = _musicSources[i];

                if (audioSource != null)
                {
                    if (audioSource == _mainMusic)
                    {
                        audioSource.volume = Mathf.Lerp(_startVolume, _endVolume, _timer.elapsedUnit);
                    }
                    else if (audioSource.isPlaying)
                    {
                        audioSource.volume = Mathf.Lerp(_musicVolumes[i], 0f, _timer.elapsedUnit);

                        if (Mathf.Approximately(audioSource.volume, 0f))
                        {
                            audioSource.Stop();
                        }
                    }
                }
            }

            if (_timer.expired)
            {
                // Dropping the timer ends fading; volumes keep their last computed values.
                _timer = null;
                _fadingEnabled = false;
            }
        }

        void SetSourcesMute(AudioSource[] sources, bool mute)
        {
            for (var i = 0; i < sources.Length; i++)
            {
                var audioSource = sources[i];

                if (audioSource != null)
                {
                    audioSource.mute = mute;
                }
            }
        }

        static float ClampVolume(float volume)
        {
            return Mathf.Clamp(volume, 0f, 1f);
        }
    }
}
