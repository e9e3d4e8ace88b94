/*
 * Reseeds UnityEngine.Random, either with a fixed seed, optionally from a Variable, or with the
 * whole seconds since startup. Later random draws, such as those in the SetRandom actions, then
 * follow from that seed.
 */
using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Add to menu Math - Set Random Seed.
    /// <exclude/>
    /// </summary>
    [Help("en", "Sets the seed for the random number generator.")]
    [Help("es", "Establece el número semilla para el generador de números aleatorios.")]
    [AddComponentMenu("")]
    public sealed class SetRandomSeed : Action
    {
        // Variables ////////////////////
        [SerializeField]
        private int _seed;
        [SerializeField]
        private Variable _seedVar;
        [SerializeField]
        private SeedType _seedType = SeedType.Seed;


        // Properties //////////////////
        public enum SeedType
        {
            Seed,
            TimeSinceStartup,
        }


        // Methods /////////////////////
        protected override void OnReset()
        {
            // Int Random.Range excludes the upper bound, so a reset picks a seed from 0 to
            // int.MaxValue - 1.
            _seed = Random.Range(0, int.MaxValue);
        }

        protected override void OnExecute()
        {
            switch (_seedType)
            {
                case SeedType.Seed:
                    Random.InitState(_seedVar.GetValue(_seed));
                    break;
                case SeedType.TimeSinceStartup:
                    // Rounds to whole seconds: 12.6 s gives 13, so two executions within the same
                    // rounded second get the same seed.
                    Random.InitState(Mathf.RoundToInt(Time.realtimeSinceStartup));
                    break;
            }
        }
    }
}
