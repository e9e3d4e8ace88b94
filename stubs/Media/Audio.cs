// Stand-in of the Unity engine, written from the callers in src/.
// No sound is made: a source keeps its settings, Play starts it and Stop ends it, and a clip that is
// not looped stops counting as playing once its length (at the source's pitch) has passed.
namespace UnityEngine
{
    public enum AudioRolloffMode { }

    public enum AudioVelocityUpdateMode { }

    public sealed class AudioClip : Object
    {
        internal readonly float length;

        internal AudioClip(float length)
        {
            this.length = length;
        }
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
    }

    public class AudioSource : Behaviour
    {
        bool _playing;
        float _end;

        public AudioClip clip { get; set; }
        public bool bypassEffects { get; set; }
        public bool bypassListenerEffects { get; set; }
        public bool bypassReverbZones { get; set; }
        public float dopplerLevel { get; set; } = 1f;
        public bool ignoreListenerPause { get; set; }
        public bool ignoreListenerVolume { get; set; }
        public bool loop { get; set; }
        public float maxDistance { get; set; } = 500f;
        public float minDistance { get; set; } = 1f;
        public bool mute { get; set; }
        public float pitch { get; set; } = 1f;
        public bool playOnAwake { get; set; } = true;
        public int priority { get; set; } = 128;
        public AudioRolloffMode rolloffMode { get; set; }
        public float spatialBlend { get; set; }
        public float spread { get; set; }
        public float time { get; set; }
        public int timeSamples { get; set; }
        public AudioVelocityUpdateMode velocityUpdateMode { get; set; }
        public float volume { get; set; } = 1f;

        public bool isPlaying { get { return _playing && (loop || Time.time < _end); } }

        public void Play()
        {
            Start(clip, time);
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            Start(clip, 0f);
        }

        public void Stop()
        {
            _playing = false;
        }

        void Start(AudioClip clip, float from)
        {
            if (clip == null)
                return;
            var rest = (clip.length - from) / Mathf.Abs(pitch);
            // A one-shot that ends later than the clip already playing keeps the source playing.
            _end = _playing ? Mathf.Max(_end, Time.time + rest) : Time.time + rest;
            _playing = true;
        }
    }
}
