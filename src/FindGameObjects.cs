/*
 * Fills a list action's list with GameObjects matching a tag or an exact name. The tag search uses
 * Unity's tag lookup. The name search walks the active scene's hierarchy depth-first, root by
 * root, adding every match including nested ones.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

namespace GameFlow
{
	/// <summary>Finds GameObjects and puts them into the specified output list.</summary>
	[Help("en", "Finds GameObjects and puts them into the specified output list.")]
	[Help("es", "Busca GameObjects y los pone en la lista de salida especificada.")]
	[AddComponentMenu("")]
	public sealed class FindGameObjects : ListAction
	{
		#region Enumerations
		
		public enum QueryType
		{
			WithTag,
			WithName
		}
		
		#endregion
		#region Public Static

		/// <summary>
		/// Sets the list's element type, then adds matches to whatever the list already holds. An
		/// undefined tag makes FindGameObjectsWithTag throw, which is swallowed here and adds
		/// nothing.
		/// </summary>
		public static void Execute_Tag(List list, string tag)
		{
			if (list == null)
			{	return;
			}
			
			list.type = typeof(GameObject);

			try
			{
				GameObject[] gameObjects = GameObject.FindGameObjectsWithTag(tag);
			
				for (int i = 0; i < gameObjects.Length; i++)
				{	list.AddValue(gameObjects[i]);
				}
			}
			catch
			{	// Tag does not exist...
			}
		}
	
		/// <summary>
		/// Clears the list first, then adds matches in depth-first order: each root is added before
		/// its descendants. The match uses ordinal, case-sensitive string equality.
		/// </summary>
		public static void Execute_Name(List list, string name)
		{
			if (list == null)
			{	return;
			}
		
			list.Clear();

			// Only the active scene's roots are searched, so objects in other loaded scenes are
			// never found.
			GameObject[] go = SceneManager.GetActiveScene().GetRootGameObjects();
			foreach (GameObject g in go)
			{
				if (g.name.Equals(name))
				{	list.AddValue(g);
				}
				
				Traverse(list, name, g);
			}
		}
		
		/// <summary>
		/// Recurses through every child regardless of its active state; the recursion depth equals
		/// the hierarchy depth below the root.
		/// </summary>
		private static void Traverse(List list, string name, GameObject go)
		{
			if (go == null)
			{	return;
			}

			Transform t = go.transform;

			int childCount = t.childCount;

			for (int i = 0; i < childCount; i++)
			{
				GameObject child = t.GetChild(i).gameObject;
			
				if (child.name.Equals(name))
				{	list.AddValue(child);
				}
				Traverse(list, name, child);
			}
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
			// When GetList yields null, both helpers return without doing anything.
			List list = GetList();

			switch (_queryType)
			{
				case QueryType.WithTag:
				{	Execute_Tag(list, _tagVar.GetValue(_tag));
					break;
				}

				case QueryType.WithName:
				{	Execute_Name(list, _nameVar.GetValue(_name));
					break;
				}
			}
		}
		
		#endregion
	}
}
