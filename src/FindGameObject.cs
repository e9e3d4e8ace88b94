/*
 * Looks up a single GameObject either by tag or by name and writes the result to the function's
 * output. The query strings come through variables, with serialized defaults passed in. The static
 * helpers can also be called directly.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GameFlow
{
	/// <summary>Finds a GameObject matching the specified search criterion.</summary>
	[Help("en", "Finds a GameObject matching the specified search criterion.")]
	[Help("es", "Busca un GameObject que cumpla el criterio de búsqueda especificado.")]
	[AddComponentMenu("")]
	public sealed class FindGameObject : Function
	{
		#region Enumerations
		
		public enum QueryType
		{
			WithTag,
			WithName
		}
		
		#endregion
		#region Public Methods

		/// <summary>
		/// GameObject.FindGameObjectWithTag throws when the tag is not defined in the project; the
		/// catch turns that, and any other exception, into a null result.
		/// </summary>
		public static GameObject WithTag(string tag)
		{
			try
			{	return GameObject.FindGameObjectWithTag(tag);
			}
			catch
			{	return null;
			}
		}

		/// <summary>
		/// GameObject.Find searches only active objects and returns null when nothing matches.
		/// </summary>
		public static GameObject WithName(string name)
		{	return GameObject.Find(name);
		}
		
		#endregion

		#region Private Fields

		[SerializeField]
		private QueryType _queryType;
		
		// WithTag:
		[SerializeField]
		private string _tag = "Untagged";
		[SerializeField]
		private Variable _tagVar;
		
		// WithName:
		[SerializeField]
		private string _name = "GameObject";
		[SerializeField]
		private Variable _nameVar;
		
		#endregion
		#region Protected Methods

		protected override void OnExecute()
		{
			// A query type outside the two cases leaves _output unchanged.
			switch (_queryType)
			{
				case QueryType.WithTag:
				{	_output.SetValue(WithTag(_tagVar.GetValue(_tag)));
					break;
				}

				case QueryType.WithName:
				{	_output.SetValue(WithName(_nameVar.GetValue(_name)));
					break;
				}
			}
		}
		
		#endregion
	}
}
