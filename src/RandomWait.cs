/*
 * Waits for a random duration chosen once per run between a minimum and a maximum. The chosen
 * duration is also written to the function's output.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Waits for a random time interval.")]
    [Help("es", "Espera durante un intervalor de tiempo aleatorio.")]
    [AddComponentMenu("")]
    public sealed class RandomWait : TimeFunction
    {
        [SerializeField]
        private float       _min = 0f;

        [SerializeField]
        private Variable    _minVar;

        [SerializeField]
        private float       _max = 1f;

        [SerializeField]
        private Variable    _maxVar;

        public override float GetDefaultDuration()
        {
            // The real duration is chosen in OnSetup, so the default is 0.
            return 0;
        }

        protected override void OnSetup()
        {
            // UnityEngine.Random.Range with floats can return either bound, so min 0 and max 1
            // give any value from 0 to 1 inclusive.
            duration = Random.Range(_minVar.GetValue(_min), _maxVar.GetValue(_max));
            // The output holds the duration actually used for this run.
            _output.SetValue(duration);
        }

        protected override void OnDelegate()
        {
            Skip();
        }
    }
}
