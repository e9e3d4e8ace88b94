using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Gets the value of a specified Variable.
    /// </summary>
    [AddComponentMenu("")]
    [Help("en", "Gets a variable with the specified id in the indicated scope.")]
    [Help("es", "Obtiene una variable con el id indicado en el ámbito especificado.")]
    public sealed class GetVariable : Function
    {
        /// <summary>
        /// Variable source for this instance.
        /// </summary>
        [SerializeField]
        private GameObject _source = null;

        /// <summary>
        /// Source.
        /// </summary>
        [SerializeField]
        private Variable _sourceVar = null;

        /// <summary>
        /// Id of the variable.
        /// </summary>
        [SerializeField]
        private Variable _idVar = null;

        /// <summary>
        /// Visibility scope of the variable.
        /// </summary>
        [SerializeField]
        private VariableScope _scope = VariableScope.All;

        /// <summary>
        /// Id of the variable.
        /// </summary>
        [SerializeField]
        private string _id = "";
        
        /// <summary>
        /// Gets the scope.
        /// </summary>
        /// <value>
        /// The scope.
        /// </value>
        public VariableScope scope
        {
            get { return _scope; }
        }

        /// <summary>
        /// Gets the source.
        /// </summary>
        /// <value>
        /// The source.
        /// </value>
        public GameObject source
        {
            // Resolved on every access, so a change to _sourceVar or _source shows up on the next
            // execution.
            get { return _sourceVar.GetValue(_source) as GameObject; }
        }

        /// <summary>
        /// Gets the variable id.
        /// </summary>
        /// <value>
        /// The id.
        /// </value>
        public string id
        {
            // Also resolved per access, read through _idVar with _id passed alongside.
            get { return _idVar.GetValue(_id); }
        }

        #region Function implementation
        /// <summary>
        /// Defaults the search root to this block's own GameObject.
        /// </summary>
        protected override void OnReset()
        {
            _source = gameObject;
        }

        /// <summary>
        /// Gets the variable.
        /// </summary>
        protected override void OnExecute()
        {
            // Do nothing in case no output is available to set..
            if (_output == null)
                return;

            // Preset variable reference in case of none is found
            Variable variable = null;

            // Find the variable depending on scope...
            switch (scope)
            {
            // GameObject and GameObjectHierarchy differ only in the last argument to Blocks.Find,
            // false and true. Both search from source.
            case VariableScope.GameObject:
                variable = Blocks.Find<Variable>(id, source, false);
                break;
            case VariableScope.GameObjectHierarchy:
                variable = Blocks.Find<Variable>(id, source, true);
                break;
            // All ignores source and looks up by id alone. Whatever the scope, a missed lookup
            // leaves variable null, and the output then gets null typed as the base Variable.
            case VariableScope.All:
                variable = Blocks.Find<Variable>(id);
                break;
            }

            // Set the source variable 
            _output.SetValue(variable, variable != null ? variable.GetType() : typeof(Variable));
        }
        #endregion
    }
}
