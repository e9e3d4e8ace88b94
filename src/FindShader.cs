/*
 * Looks up a Shader by name and stores it in the function's output typed as Shader.
 */
using UnityEngine;

namespace GameFlow
{
    /// <summary>Finds a Shader with the given name.</summary>
    [Help("en", "Finds a Shader with the given name.")]
    [Help("es", "Busca un Shader con el nombre dado.")]
    [AddComponentMenu("")]
    public sealed class FindShader : Function
    {
        #region Public Static

        public static Shader Execute(string name)
        {
            // Null or empty names return null without calling Shader.Find.
            if (name == null || name.Length == 0)
            {	return null;
            }

            // Shader.Find returns null when no shader by that name is available.
            return Shader.Find(name);
        }

        #endregion

		#region Private Fields

		[SerializeField]
		private string _name;
		[SerializeField]
		private Variable _nameVar;
		
		#endregion
        #region Protected Methods

        protected override void OnExecute()
        {
            // Without an output variable there is nowhere to store the result, so the lookup is
            // skipped.
            if (_output == null)
            {	return;
            }

            Shader s = Execute(_nameVar.GetValue(_name));
            // The type is passed explicitly alongside the value, which may be a null shader.
            _output.SetValue(s, typeof(Shader));
        }
        
        #endregion
    }
}
