namespace GameFlow
{
    /// \cond
    // Doxygen exclusion tag: Internal or EXPERIMENTAL class

    public abstract class NumericVariableAction : VariableAction
    {
        protected NumericVariableAction() { }

        /// <summary>
        /// A default of 1 keeps an unedited numeric variable action from changing the value under
        /// multiplication.
        /// </summary>
        protected override int GetDefaultIntValue() { return 1; }
        protected override float GetDefaultFloatValue() { return 1.0f; }
    }

    /// \endcond
}
