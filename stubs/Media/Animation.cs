// Stand-in of the Unity engine, written from the callers in src/.
// Animation playback is not rebuilt: states keep plain values, Play enables a state, Stop disables it.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum AnimationCullingType { }

    public class AnimationClip : Object
    {
    }

    public class AnimationState
    {
        public string name;
        public float speed = 1f;
        public bool enabled;
    }

    // Enumerating an Animation gives its states, one for each clip set on it.
    public class Animation : Behaviour, IEnumerable
    {
        readonly List<AnimationState> _states = new List<AnimationState>();
        AnimationClip _clip;

        public bool animatePhysics { get; set; }
        public AnimationCullingType cullingType { get; set; }
        public Bounds localBounds { get; set; }
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }

        public AnimationClip clip
        {
            get { return _clip; }
            set
            {
                _clip = value;
                if (value != null && _states.Find(s => s.name == value.name) == null)
                    _states.Add(new AnimationState { name = value.name });
            }
        }

        public bool isPlaying { get { return _states.Exists(s => s.enabled); } }

        // Plays the named state and stops the others; false when no state has that name.
        public bool Play(string animation)
        {
            var state = _states.Find(s => s.name == animation);
            if (state == null)
                return false;
            foreach (var s in _states)
                s.enabled = false;
            state.enabled = true;
            return true;
        }

        public void Stop(string name)
        {
            var state = _states.Find(s => s.name == name);
            if (state != null)
                state.enabled = false;
        }

        public IEnumerator GetEnumerator()
        {
            return _states.GetEnumerator();
        }
    }
}
