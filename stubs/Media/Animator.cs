// Stand-in of the Unity engine, written from the callers in src/.
// No controller runs: the current state is the one last set by CrossFade, and a parameter exists once
// a value has been set under its name (SetFloat, SetInteger, SetBool, SetTrigger).
using System.Collections.Generic;

namespace UnityEngine
{
    public enum AnimatorCullingMode { }

    public enum AnimatorUpdateMode { }

    public enum AnimatorRecorderMode { Offline = 0 }

    public enum AnimatorControllerParameterType { Float = 1, Int = 3, Bool = 4, Trigger = 9 }

    public class AnimatorControllerParameter
    {
        public string name;
        public AnimatorControllerParameterType type;
    }

    public class RuntimeAnimatorController : Object
    {
    }

    public struct AnimatorStateInfo
    {
        readonly string _name;

        public AnimatorStateInfo(string name)
        {
            _name = name;
        }

        /// <summary>
        /// Compares only the exact stored string, while Unity also accepts the state's
        /// layer-qualified full path.
        /// </summary>
        public bool IsName(string name)
        {
            return _name != null && _name == name;
        }
    }

    public class Animator : Behaviour
    {
        readonly List<AnimatorControllerParameter> _parameters = new List<AnimatorControllerParameter>();
        readonly Dictionary<string, float> _values = new Dictionary<string, float>();
        string _state;

        public bool applyRootMotion { get; set; }
        public Avatar avatar { get; set; }
        public Vector3 bodyPosition { get; set; }
        public Quaternion bodyRotation { get; set; } = Quaternion.identity;
        public AnimatorCullingMode cullingMode { get; set; }
        public float feetPivotActive { get; set; }
        public bool fireEvents { get; set; } = true;
        public bool layersAffectMassCenter { get; set; }
        public bool logWarnings { get; set; } = true;
        public float playbackTime { get; set; } = -1f;
        public float recorderStartTime { get; set; } = -1f;
        public float recorderStopTime { get; set; } = -1f;
        public Vector3 rootPosition { get; set; }
        public Quaternion rootRotation { get; set; } = Quaternion.identity;
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public float speed { get; set; } = 1f;
        public bool stabilizeFeet { get; set; }
        public AnimatorUpdateMode updateMode { get; set; }

        // Values that come from the animation itself, which does not run here.
        public Vector3 angularVelocity { get { return Vector3.zero; } }
        public Vector3 deltaPosition { get { return Vector3.zero; } }
        public Quaternion deltaRotation { get { return Quaternion.identity; } }
        public float gravityWeight { get { return 0f; } }
        public bool hasRootMotion { get { return false; } }
        public bool hasTransformHierarchy { get { return true; } }
        public float humanScale { get { return 1f; } }
        public bool isHuman { get { return false; } }
        public bool isInitialized { get { return true; } }
        public bool isMatchingTarget { get { return false; } }
        public bool isOptimizable { get { return false; } }
        public int layerCount { get { return 1; } }
        public float leftFeetBottomHeight { get { return 0f; } }
        public float rightFeetBottomHeight { get { return 0f; } }
        public Vector3 pivotPosition { get { return Vector3.zero; } }
        public float pivotWeight { get { return 0f; } }
        public AnimatorRecorderMode recorderMode { get; private set; }
        public Vector3 targetPosition { get { return Vector3.zero; } }
        public Quaternion targetRotation { get { return Quaternion.identity; } }
        public Vector3 velocity { get { return Vector3.zero; } }

        public AnimatorControllerParameter[] parameters { get { return _parameters.ToArray(); } }
        public int parameterCount { get { return _parameters.Count; } }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo(_state);
        }

        /// <summary>
        /// Switches at once and ignores the duration, layer and offset, whereas in Unity the
        /// current state info keeps reporting the source state until the transition ends.
        /// </summary>
        public void CrossFade(string stateName, float normalizedTransitionDuration, int layer = -1, float normalizedTimeOffset = float.NegativeInfinity)
        {
            _state = stateName;
        }

        public void StopPlayback()
        {
            recorderMode = AnimatorRecorderMode.Offline;
        }

        public float GetFloat(string name) { return _values.GetValueOrDefault(name); }
        /// <summary>
        /// Integers are stored as floats here, unlike Unity, so SetInteger(name, 16777217) reads
        /// back as 16777216.
        /// </summary>
        public int GetInteger(string name) { return (int)_values.GetValueOrDefault(name); }
        public bool GetBool(string name) { return _values.GetValueOrDefault(name) != 0f; }
        public void SetFloat(string name, float value) { Set(name, value, AnimatorControllerParameterType.Float); }
        public void SetInteger(string name, int value) { Set(name, value, AnimatorControllerParameterType.Int); }
        public void SetBool(string name, bool value) { Set(name, value ? 1f : 0f, AnimatorControllerParameterType.Bool); }
        public void SetTrigger(string name) { Set(name, 1f, AnimatorControllerParameterType.Trigger); }
        public void ResetTrigger(string name) { Set(name, 0f, AnimatorControllerParameterType.Trigger); }

        /// <summary>
        /// An unknown name becomes a new parameter, and a later setter of another type keeps the
        /// first type, whereas Unity warns about a missing or mismatched parameter and leaves it
        /// unset.
        /// </summary>
        void Set(string name, float value, AnimatorControllerParameterType type)
        {
            if (!_values.ContainsKey(name))
                _parameters.Add(new AnimatorControllerParameter { name = name, type = type });
            _values[name] = value;
        }
    }
}
