using System;
using System.Reflection;
using UnityEngine;

namespace GameFlow
{
	public static class BlockFactory
	{
		/// <summary>
		/// Adds a block of type T to the GameObject and sends it the Reset message, as the editor
		/// does on a new component: the block is hidden in the inspector and gets its defaults
		/// (id, enabled flag). Loading is left to the caller (Block.Load or Blocks).
		/// </summary>
		public static T CreateBlock<T>(GameObject gameObject) where T : Block
		{
			if (gameObject == null)
				return null;

			T block = gameObject.AddComponent<T>();
			if (block == null)
				return null;

			// The closest Reset of the class chain answers the message, as in the editor.
			for (Type type = block.GetType(); type != null; type = type.BaseType)
			{
				MethodInfo reset = type.GetMethod("Reset", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (reset != null)
				{
					reset.Invoke(block, null);
					break;
				}
			}
			return block;
		}
	}
}
