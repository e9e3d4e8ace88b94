using UnityEngine;

namespace GameFlow
{
    /// \cond
    // Doxygen exclusion tag: Internal or EXPERIMENTAL class

    public abstract class NumericParameterAction : ParameterAction
    {
        protected NumericParameterAction() { }

        /// <summary>
        /// Numeric parameter actions start at 1, so a multiply-style action does nothing until it
        /// is edited.
        /// </summary>
        protected override int GetDefaultIntValue() { return 1; }
        protected override float GetDefaultFloatValue() { return 1.0f; }
    }

    /// \endcond
}
