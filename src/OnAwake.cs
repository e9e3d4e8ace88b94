/*
 * Ephemeral program that queues itself with Initializer when its component awakes. It does not
 * loop in the next frame. SetEnabled never turns the component on; it only records the requested
 * state in enabledInEditor.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Program that will be executed once the GameObject is initialized.")]
    [Help("es", "Programa que se ejecutará una vez el GameObject sea inicializado.")]
    [AddComponentMenu("")]
    [HideInSelector]
    public sealed class OnAwake : Program
    {
        public override bool ephemeral
        {
            get { return true; }
        }

        void Awake()
        {
            // All three checks must hold. The executionCount test keeps a program that has already
            // run from being queued again, and the isPlaying test keeps edit-mode loads from
            // queuing anything.
            if (enabledInEditor && executionCount == 0 && Application.isPlaying)
            {
                Initializer.AddProgram(this);
            }
        }

        void Update()
        {

        }

        protected override bool LoopInNextFrame()
        {
            return false;
        }

        public override void SetEnabled(bool enabled)
        {
            // An action enabling a never-run program during play comes after Awake, so only a
            // warning is logged and nothing executes.
            if (!enabledInEditor && enabled && executionCount == 0 && Application.isPlaying)
            {
                Log.Warning("On Awake program '" + id + "' enabled by action. Skipping execution.", gameObject);
            }
            this.enabled = false;
            enabledInEditor = enabled;
        }
    }
}
