/*
 * Tests one state of a WebRequest, chosen by _comparison, and returns the result as the
 * condition's value. The request comes from _requestVar.GetValue, which is passed the serialized
 * _request. The result is then cast with as, so a value of any other type counts as no request.
 */
namespace GameFlow
{
    using UnityEngine;

    [Help("en", "Evaluates the state of the specified web request.")]
    [Help("es", "Evalúa el estado de la petición web (Web Request) especificada.")]
    [AddComponentMenu("")]
    public sealed class WebRequestCondition : Condition
    {
        /// <summary>
        /// Unity stores enum fields by number, so reordering these members changes saved
        /// selections.
        /// </summary>
        public enum Comparison
        {
            IsInProgress,        // WebRequest.isInProgress is true.
            IsNotInProgress,     // WebRequest.isInProgress is false.
            IsDone,              // WebRequest.isDone is true.
            IsNotDone,           // WebRequest.isDone is false.
            IsCancelled,         // WebRequest.isCancelled is true.
            IsNotCancelled,      // WebRequest.isCancelled is false.
            IsSuccessful,        // WebRequest.successful is true.
            IsNotSuccessful,     // WebRequest.successful is false.
            IsNone,              // WebRequest is null.
            IsNotNone            // WebRequest is not null.
        }

        [SerializeField] WebRequest _request;
        [SerializeField] Variable _requestVar;
        [SerializeField] Comparison _comparison = Comparison.IsSuccessful;

        protected override bool OnEvaluate()
        {
            var target = _requestVar.GetValue(_request) as WebRequest;

            switch (_comparison)
            {
                case Comparison.IsInProgress:
                    return target != null ? target.isInProgress : false;

                case Comparison.IsNotInProgress:
                    // With no request, every state test returns false, negated ones included.
                    // Example: a null target gives false for both IsInProgress and
                    // IsNotInProgress; only IsNone is true.
                    return target != null ? !target.isInProgress : false;

                case Comparison.IsDone:
                    return target != null ? target.isDone : false;

                case Comparison.IsNotDone:
                    return target != null ? !target.isDone : false;

                case Comparison.IsCancelled:
                    return target != null ? target.isCancelled : false;

                case Comparison.IsNotCancelled:
                    return target != null ? !target.isCancelled : false;

                case Comparison.IsSuccessful:
                    return target != null ? target.successful : false;

                case Comparison.IsNotSuccessful:
                    return target != null ? !target.successful : false;

                case Comparison.IsNone:
                    return target == null;

                case Comparison.IsNotNone:
                    return target != null;
            }

            // Reached only for a number outside the ten members, such as a cast integer.
            return false;
        }
    }
}
