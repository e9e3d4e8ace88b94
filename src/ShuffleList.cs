/*
 * Shuffles a List in place by swapping each position with a randomly chosen one, and a null list
 * is ignored.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GameFlow
{
	[AddComponentMenu("")]
	[Help("en","Randomly shuffles the specified List.")]
	[Help("es","Desordena aleatoriamente la lista (List) especificada.")]
	public sealed class ShuffleList: ListAction
	{
		public ShuffleList ()
		{
		}

		protected override void OnExecute()
		{
			Execute(GetList());
		}

		public static void Execute(List list)
		{
			if (list == null) {
				return;
			}

			for (int i = 0; i < list.Count; i++) {
				// Integer Random.Range excludes its upper bound, so indices stay in 0..Count-1 and
				// an item may be swapped with itself.
				int toSwapIndex = UnityEngine.Random.Range(0, list.Count);
				list.SwapValues(i, toSwapIndex);
			}
		}
	}
}
