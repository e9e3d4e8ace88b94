/*
 * Abstract program base, hidden from the selector, that reports itself as both ephemeral and
 * cyclic. It hides its settings on reset, fires no event when the program finishes and does not
 * loop in the next frame.
 */
using UnityEngine;

namespace GameFlow
{
    [HideInSelector]
    public abstract class CyclicProgram : Program
    {
        public override bool ephemeral
        {
            get { return true; }
        }

        public override bool cyclic
        {
            get { return true; }
        }

        protected override void OnReset()
        {
            HideSettings();
        }

        void Update()
        {

        }

        protected override bool WillFireEventOnProgramFinished()
        {
            return false;
        }

        protected override bool LoopInNextFrame()
        {
            return false;
        }
    }
}
