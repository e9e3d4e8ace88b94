using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace GameFlow
{
	/// <summary>
	/// Loads the blocks of the scenes and of new objects, and finds loaded blocks by id.
	/// </summary>
	public static class Blocks
	{
		/// <summary>Loaded blocks, in load order (Block.Load registers each one).</summary>
		private static List<Block> _blocks = new List<Block>();
		private static HashSet<Block> _registered = new HashSet<Block>();

		/// <summary>
		/// Loads the blocks of every loaded scene.
		/// </summary>
		public static void LoadAll()
		{
			for (int i = 0; i < SceneManager.sceneCount; i++)
				LoadAll(SceneManager.GetSceneAt(i));
		}

		/// <summary>
		/// Loads the blocks of the scene.
		/// </summary>
		public static void LoadAll(Scene scene)
		{
			Load(scene.GetRootGameObjects());
		}

		/// <summary>
		/// Loads the blocks of the GameObject and its hierarchy, for example a new instance.
		/// </summary>
		public static void LoadBlocksInGameObject(GameObject gameObject)
		{
			if (gameObject != null)
				Load(new GameObject[] { gameObject });
		}

		/// <summary>
		/// Upgrades old data first, so every block is in its GameFlow before it loads. Then loads
		/// each independent block not loaded yet: data blocks (variables, lists, tools) before the
		/// others, so a program that resolves a data block while loading finds it. Actions,
		/// conditions, states and private parameters are loaded by their containers.
		/// </summary>
		private static void Load(GameObject[] roots)
		{
			var containers = new List<LegacyContainer>();
			var blocks = new List<Block>();
			foreach (GameObject root in roots)
			{
				if (root == null)
					continue;
				containers.AddRange(root.GetComponentsInChildren<LegacyContainer>(true));
				blocks.AddRange(root.GetComponentsInChildren<Block>(true));
			}

			Upgrader.Upgrade(containers.ToArray(), blocks.ToArray());

			for (int pass = 0; pass < 2; pass++)
			{
				foreach (Block block in blocks)
				{
					if (block != null && block.independent && !_registered.Contains(block) && (block is DataBlock) == (pass == 0))
						block.Load();
				}
			}
		}

		/// <summary>
		/// Registers a loaded block, once.
		/// </summary>
		public static void RegisterBlock(Block block)
		{
			if (block != null && _registered.Add(block))
				_blocks.Add(block);
		}

		/// <summary>
		/// Finds a loaded block of type T with the id in every scene; destroyed blocks are dropped.
		/// </summary>
		public static T Find<T>(string id) where T : Block
		{
			for (int i = 0; i < _blocks.Count; i++)
			{
				Block block = _blocks[i];
				if (block == null)
				{
					_registered.Remove(block);
					_blocks.RemoveAt(i--);
				}
				else if (block is T && HasId(block, id))
					return (T)block;
			}
			return null;
		}

		/// <summary>
		/// Finds a block of type T with the id on the GameObject, or also in its children when
		/// recursive.
		/// </summary>
		public static T Find<T>(string id, GameObject gameObject, bool recursive = false) where T : Block
		{
			if (gameObject == null)
				return null;

			T[] blocks = recursive ? gameObject.GetComponentsInChildren<T>(true) : gameObject.GetComponents<T>();
			foreach (T block in blocks)
			{
				if (HasId(block, id))
					return block;
			}
			return null;
		}

		private static bool HasId(Block block, string id)
		{
			IIdentifiable identifiable = block as IIdentifiable;
			return identifiable != null && identifiable.id == id;
		}
	}
}
