using System.Collections.Generic;

namespace GameFlow
{
	/// <summary>
	/// Holds blocks and enumerates them.
	/// </summary>
	public interface IBlockContainer : IEnumerable<Block>
	{
		bool Contains(Block block);
	}
}
