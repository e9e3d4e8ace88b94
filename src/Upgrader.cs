using System.Collections.Generic;
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Moves data saved by older versions into the current layout: legacy containers and old blocks
	/// hand their blocks to the GameFlow of their object.
	/// </summary>
	public static class Upgrader
	{
		/// <summary>GameFlows that received blocks during the current upgrade.</summary>
		private static List<GFBehaviour> _gameFlows = new List<GFBehaviour>();

		/// <summary>
		/// The GameFlow that takes the upgraded blocks of the object, added when missing.
		/// </summary>
		internal static GFBehaviour _GetUpgradeGameFlow(GameObject gameObject)
		{
			GFBehaviour gameFlow = gameObject.GetGameFlow();
			_gameFlows.AddOnlyOnce(gameFlow);
			return gameFlow;
		}

		/// <summary>
		/// Upgrades the legacy containers first, so that their blocks reach the GameFlow before the
		/// blocks upgrade themselves; each legacy container is removed once emptied.
		/// </summary>
		internal static void Upgrade(LegacyContainer[] containers, Block[] blocks)
		{
			foreach (LegacyContainer container in containers)
			{
				if (container != null)
				{
					container._Upgrade();
					Object.Destroy(container);
				}
			}
			foreach (Block block in blocks)
			{
				if (block != null)
					block._Upgrade();
			}
			foreach (GFBehaviour gameFlow in _gameFlows)
			{
				if (gameFlow != null)
					gameFlow.Upgrade();
			}
			_gameFlows.Clear();
		}
	}
}
