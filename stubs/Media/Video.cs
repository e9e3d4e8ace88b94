// Stand-in of the Unity engine, written from the callers in src/.
// No video is decoded: the player keeps its settings, Prepare makes it prepared, Play plays it,
// Pause and Stop end playing (Stop also rewinds), StepForward moves one frame on.
using System.Collections.Generic;

namespace UnityEngine.Video
{
    public enum VideoSource { }

    public enum VideoAspectRatio { FitVertically = 1 }

    public enum VideoAudioOutputMode { Direct = 2 }

    public enum VideoRenderMode { }

    public enum VideoTimeSource { }

    public sealed class VideoClip : Object
    {
    }

    public sealed class VideoPlayer : Behaviour
    {
        readonly Dictionary<ushort, bool> _trackEnabled = new Dictionary<ushort, bool>();
        readonly Dictionary<ushort, bool> _trackMute = new Dictionary<ushort, bool>();
        readonly Dictionary<ushort, float> _trackVolume = new Dictionary<ushort, float>();
        readonly Dictionary<ushort, AudioSource> _trackSource = new Dictionary<ushort, AudioSource>();

        public VideoAspectRatio aspectRatio { get; set; } = VideoAspectRatio.FitVertically;
        public VideoAudioOutputMode audioOutputMode { get; set; } = VideoAudioOutputMode.Direct;
        public VideoClip clip { get; set; }
        public ushort controlledAudioTrackCount { get; set; }
        public long frame { get; set; }
        public bool isLooping { get; set; }
        public float playbackSpeed { get; set; } = 1f;
        public bool playOnAwake { get; set; } = true;
        public VideoRenderMode renderMode { get; set; }
        public bool sendFrameReadyEvents { get; set; }
        public bool skipOnDrop { get; set; } = true;
        public VideoSource source { get; set; }
        public Camera targetCamera { get; set; }
        public float targetCameraAlpha { get; set; } = 1f;
        public string targetMaterialProperty { get; set; }
        public Renderer targetMaterialRenderer { get; set; }
        public RenderTexture targetTexture { get; set; }
        public double time { get; set; }
        public VideoTimeSource timeSource { get; set; }
        public string url { get; set; }
        public bool waitForFirstFrame { get; set; } = true;

        public bool isPlaying { get; private set; }
        public bool isPrepared { get; private set; }
        public Texture texture { get { return isPrepared ? targetTexture : null; } }
        /// <summary>
        /// No media is read, so the track, frame and channel counts and the frame rate are always 0
        /// and the language code is empty; Unity takes them from the clip or URL once prepared.
        /// </summary>
        public ushort audioTrackCount { get { return 0; } }
        public ulong frameCount { get { return 0; } }
        public float frameRate { get { return 0f; } }
        /// <summary>
        /// Always true here; in Unity these depend on the source and the platform.
        /// </summary>
        public bool canSetDirectAudioVolume { get { return true; } }
        public bool canSetPlaybackSpeed { get { return true; } }
        public bool canSetSkipOnDrop { get { return true; } }
        public bool canSetTime { get { return true; } }
        public bool canSetTimeSource { get { return true; } }
        public bool canStep { get { return true; } }

        /// <summary>
        /// Prepare and Play take effect at once and raise no events; in Unity preparation is
        /// asynchronous, and isPrepared turns true later, when prepareCompleted fires.
        /// </summary>
        public void Prepare() { isPrepared = true; }
        public void Play() { isPrepared = true; isPlaying = true; }
        public void Pause() { isPlaying = false; }
        public void Stop() { isPlaying = false; isPrepared = false; time = 0; frame = 0; }
        public void StepForward() { frame++; }

        public ushort GetAudioChannelCount(ushort trackIndex) { return 0; }
        public string GetAudioLanguageCode(ushort trackIndex) { return ""; }
        public bool IsAudioTrackEnabled(ushort trackIndex) { return _trackEnabled.GetValueOrDefault(trackIndex, true); }
        public void EnableAudioTrack(ushort trackIndex, bool enabled) { _trackEnabled[trackIndex] = enabled; }
        public bool GetDirectAudioMute(ushort trackIndex) { return _trackMute.GetValueOrDefault(trackIndex); }
        public void SetDirectAudioMute(ushort trackIndex, bool mute) { _trackMute[trackIndex] = mute; }
        public float GetDirectAudioVolume(ushort trackIndex) { return _trackVolume.GetValueOrDefault(trackIndex, 1f); }
        public void SetDirectAudioVolume(ushort trackIndex, float volume) { _trackVolume[trackIndex] = volume; }
        public AudioSource GetTargetAudioSource(ushort trackIndex) { return _trackSource.GetValueOrDefault(trackIndex); }
        public void SetTargetAudioSource(ushort trackIndex, AudioSource source) { _trackSource[trackIndex] = source; }
    }
}
