/*
 * Static record of where the next block should go: a target, a section index and a block index,
 * with -1 meaning no index. The Object overload leaves target null when the object is not a
 * BaseBehaviour. Reset restores these defaults.
 */
using UnityEngine;

namespace GameFlow
{
	public static class BlockInsertion
	{
		public static BaseBehaviour target = null;
		public static int sectionIndex = 0;
		public static int index = -1;

		public static void Reset()
		{
			target = null;
			sectionIndex = 0;
			index = -1;
		}

		public static void Set(Object target, int sectionIndex, int blockIndex)
		{
			BlockInsertion.target = target as BaseBehaviour;
			BlockInsertion.sectionIndex = sectionIndex;
			index = blockIndex;
		}

		public static void Set(BaseBehaviour target, int sectionIndex, int blockIndex)
		{
			BlockInsertion.target = target;
			BlockInsertion.sectionIndex = sectionIndex;
			index = blockIndex;

		}
	}
}
