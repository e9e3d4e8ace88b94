/*
 * Finds a Program by identifier, either on one GameObject, in a GameObject's hierarchy, or across
 * the scene, and writes it to the function's output. The id and GameObject are read through
 * variables with serialized defaults. The static overloads forward to Blocks.Find with the
 * matching arguments.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GameFlow
{
	/// <summary>Finds a Program with the specified identifier.</summary>
	[Help("en", "Finds a Program with the specified identifier.")]
	[Help("es", "Busca un Program con el identificador especificado.")]
	[AddComponentMenu("")]
	public sealed class FindProgram : Function
	{
		#region Enumerations
		
		/// <summary>
		/// Picks which Execute overload and which recursive flag OnExecute uses.
		/// </summary>
		public enum Scope
		{
			[DisplayAs("In GameObject")] InGameObject,
			[DisplayAs("In Hierarchy Of")] InGameObjectHierarchy,
			[DisplayAs("In Scene")] InScene
		}
		
		#endregion
		#region Public Methods

		public static Program Execute(string id)
		{	return Blocks.Find<Program>(id);
		}

		/// <summary>
		/// Passes recursive through to Blocks.Find; OnExecute sets it to true only for the
		/// hierarchy scope.
		/// </summary>
		public static Program Execute(string id, GameObject go, bool recursive = false)
		{	return Blocks.Find<Program>(id, go, recursive);
		}
		
		#endregion

		#region Private Fields

		[SerializeField]
		private Scope _scope;
		[SerializeField]
		private string _id = "";
		[SerializeField]
		private Variable _idVar;
		[SerializeField]
		private GameObject _go;
		[SerializeField]
		private Variable _goVar;
		
		#endregion
		#region Protected Methods

		protected override void OnExecute()
		{
			// The id is resolved once and shared by all three scopes.
			string id = _idVar.GetValue(_id);

			switch (_scope)
			{
				case Scope.InGameObject:
				{
					// Searches the given GameObject alone, without its children.
					_output.SetValue(Execute(id, _goVar.GetValue<GameObject>(_go), false));
					break;
				}
				case Scope.InGameObjectHierarchy:
				{
					_output.SetValue(Execute(id, _goVar.GetValue<GameObject>(_go), true));
                    break;
				}
                case Scope.InScene:
                {
                    // Scene scope ignores _go and _goVar entirely.
                    _output.SetValue(Execute(id));
                    break;
                }
			}
		}
		
		#endregion
	}
}
