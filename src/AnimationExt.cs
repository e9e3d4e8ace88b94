using UnityEngine;

// Extension methods for UnityEngine.Animation.
namespace GameFlow
{
    public static class AnimationExt
    {
        // Sets the playback speed of every state of the animation.
        public static void SetAnimationSpeed(this Animation animation, float speed)
        {
            foreach (AnimationState state in animation)
            {
                state.speed = speed;
            }
        }
    }

} // namespace GameFlow
