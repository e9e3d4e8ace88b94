/*
 * Reports whether container appears among the Blocks above a block in its container chain. The
 * block itself never counts, and the climb ends at the first container that is not a Block.
 */
using UnityEngine;

namespace GameFlow
{
	public static class BlockUtils
	{
		public static bool IsChildOf(this Block block, Object container)
		{
			if (block == null || container == null)
				return false;

			var parent = block.container as Block;
			while (parent != null)
			{
				if (parent == container)
					return true;
				parent = parent.container as Block;
			}
			return false;
		}
	}
}
