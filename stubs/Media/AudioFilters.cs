// Stand-in of the Unity engine, written from the callers in src/.
// The audio filters and the reverb zone keep their settings; no sound is processed.
namespace UnityEngine
{
    public enum AudioReverbPreset { Generic = 1, User = 27 }

    public sealed class AudioChorusFilter : Behaviour
    {
        public float delay { get; set; } = 40f;
        public float depth { get; set; } = 0.03f;
        public float dryMix { get; set; } = 0.5f;
        public float rate { get; set; } = 0.8f;
        public float wetMix1 { get; set; } = 0.5f;
        public float wetMix2 { get; set; } = 0.5f;
        public float wetMix3 { get; set; } = 0.5f;
    }

    public sealed class AudioDistortionFilter : Behaviour
    {
        public float distortionLevel { get; set; } = 0.5f;
    }

    public sealed class AudioEchoFilter : Behaviour
    {
        public float decayRatio { get; set; } = 0.5f;
        public float delay { get; set; } = 500f;
        public float dryMix { get; set; } = 1f;
        public float wetMix { get; set; } = 1f;
    }

    public sealed class AudioHighPassFilter : Behaviour
    {
        public float cutoffFrequency { get; set; } = 5000f;
        public float highpassResonanceQ { get; set; } = 1f;
    }

    public sealed class AudioLowPassFilter : Behaviour
    {
        public AnimationCurve customCutoffCurve { get; set; }
        public float cutoffFrequency { get; set; } = 5000f;
        public float lowpassResonanceQ { get; set; } = 1f;
    }

    public sealed class AudioReverbFilter : Behaviour
    {
        public float decayHFRatio { get; set; }
        public float decayTime { get; set; }
        public float density { get; set; }
        public float diffusion { get; set; }
        public float dryLevel { get; set; }
        public float hfReference { get; set; }
        public float lfReference { get; set; }
        public float reflectionsDelay { get; set; }
        public float reflectionsLevel { get; set; }
        public float reverbDelay { get; set; }
        public float reverbLevel { get; set; }
        public AudioReverbPreset reverbPreset { get; set; } = AudioReverbPreset.User;
        public float room { get; set; }
        public float roomHF { get; set; }
        public float roomLF { get; set; }
    }

    public sealed class AudioReverbZone : Behaviour
    {
        public float decayHFRatio { get; set; }
        public float decayTime { get; set; }
        public float density { get; set; }
        public float diffusion { get; set; }
        public float HFReference { get; set; }
        public float LFReference { get; set; }
        public float maxDistance { get; set; } = 15f;
        public float minDistance { get; set; } = 10f;
        public int reflections { get; set; }
        public float reflectionsDelay { get; set; }
        public int reverb { get; set; }
        public float reverbDelay { get; set; }
        /// <summary>
        /// Setting reverbPreset here changes no other property, and the room, reverb and time
        /// settings start at 0; in Unity a preset fills those settings in, so Generic gives
        /// non-zero values.
        /// </summary>
        public AudioReverbPreset reverbPreset { get; set; } = AudioReverbPreset.Generic;
        public int room { get; set; }
        public int roomHF { get; set; }
        public int roomLF { get; set; }
    }
}
