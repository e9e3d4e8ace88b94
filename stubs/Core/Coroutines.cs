// Stand-in of the Unity engine, written from the callers in src/: coroutines and what they yield.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class WaitForFixedUpdate : YieldInstruction { }

    // Waits while keepWaiting is true; being an IEnumerator, it runs as a nested routine.
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }

    public sealed class WaitForSecondsRealtime : CustomYieldInstruction
    {
        readonly float _until;
        public WaitForSecondsRealtime(float time) { _until = Time.realtimeSinceStartup + time; }
        public override bool keepWaiting { get { return Time.realtimeSinceStartup < _until; } }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; private set; }
        public float progress { get; private set; }
        public bool allowSceneActivation { get; set; } = true;
        public int priority { get; set; }
        public event Action<AsyncOperation> completed;

        internal void Complete()
        {
            isDone = true;
            progress = 1f;
            completed?.Invoke(this);
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator root;
        internal string methodName;
        internal bool done;
        readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
        object _wait;
        int _frame;
        double _until;

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            var c = new Coroutine { owner = owner, root = routine, methodName = methodName };
            c._stack.Push(routine);
            Engine.coroutines.Add(c);
            c.Step();
            return c;
        }

        // phase: 0 after Update, 1 at the end of the frame, 2 after a fixed step.
        internal void Resume(int phase)
        {
            if (done) return;
            if (owner == null || !owner.gameObject.activeInHierarchy) { done = true; return; }
            int wanted = _wait is WaitForEndOfFrame ? 1 : _wait is WaitForFixedUpdate ? 2 : 0;
            if (phase != wanted || (phase == 0 && Engine.frameIndex <= _frame)) return;
            if (_wait is WaitForSeconds && Time.timeD < _until) return;
            if (_wait is AsyncOperation op && !op.isDone) return;
            if (_wait is Coroutine co && !co.done) return;
            Step();
        }

        void Step()
        {
            try
            {
                while (_stack.Count > 0 && !done)
                {
                    IEnumerator e = _stack.Peek();
                    if (!e.MoveNext()) { _stack.Pop(); continue; }
                    if (e.Current is IEnumerator nested) { _stack.Push(nested); continue; }
                    _wait = e.Current;
                    _frame = Engine.frameIndex;
                    if (_wait is WaitForSeconds w) _until = Time.timeD + w.seconds;
                    return;
                }
            }
            catch (Exception ex) { Debug.LogException(ex); }
            done = true;
        }
    }
}
