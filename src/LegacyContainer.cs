using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Base of the containers of older versions (Variables, Programs, Timers...), which held the
	/// blocks of their object in lists. They are upgraded when blocks load (see Upgrader).
	/// </summary>
	[AddComponentMenu("")]
	public abstract class LegacyContainer : BaseBehaviour
	{
		internal virtual void _Upgrade()
		{
		}

		/// <summary>
		/// Hands the blocks over to the GameFlow of their object.
		/// </summary>
		protected void ExtractBlocks(Block[] blocks)
		{
			foreach (Block block in blocks)
			{
				if (block != null)
					Upgrader._GetUpgradeGameFlow(block.gameObject).AddBlock(block);
			}
		}
	}
}
