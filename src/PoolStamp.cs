using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Put by a Pool on each of its clones: names the pool that the object goes back to.
	/// </summary>
	[AddComponentMenu("")]
	public sealed class PoolStamp : MonoBehaviour
	{
		public Pool pool;
	}
}
