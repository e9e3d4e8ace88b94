// Stand-in of the Unity engine, written from the callers in src/.
using System;

namespace UnityEngine
{
    [Serializable]
    public class AnimationCurve
    {
        Keyframe[] keys;

        public AnimationCurve() : this(new Keyframe[0]) { }
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys ?? new Keyframe[0]; }

        // Smooth (flat-tangent Hermite) between the two keys around time; held flat before the first key and after the last.
        public float Evaluate(float time)
        {
            if (keys.Length == 0) return 0;
            if (time <= keys[0].time) return keys[0].value;
            int n = keys.Length - 1;
            if (time >= keys[n].time) return keys[n].value;
            int i = 0;
            while (time > keys[i + 1].time) i++;
            Keyframe k0 = keys[i], k1 = keys[i + 1];
            float s = (time - k0.time) / (k1.time - k0.time);
            return k0.value + (k1.value - k0.value) * s * s * (3 - 2 * s);
        }
    }

    [Serializable]
    public struct Keyframe
    {
        internal float time, value;

        public Keyframe(float time, float value) { this.time = time; this.value = value; }
    }

    public enum WrapMode { Loop = 2 }
}
