/*
 * Holds a static yield flag that Yield sets and ResetYield clears.
 */
using UnityEngine;

namespace GameFlow
{
	public static class Execution
	{
		internal static bool loopInNextFrame = true;

		public static bool yield { get; internal set; }
		
		public static void Yield()
		{
			yield = true;
		}

		public static void ResetYield()
		{
			yield = false;
		}
	}
}
