using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Just like the OnDestroy message in MonoBehaviour this program gets execute once the GameObject is destroyed.
	/// </summary>
	[Help("en","Program to be executed once the GameObject is destroyed.")]
	[Help("es","Programa que se ejecutar\u00e1 una vez el GameObject sea destruido.")]
	[AddComponentMenu("")]
	public sealed class OnDestroy : OnDestroyProgram
	{
		/// <summary>
		/// Marked ephemeral because it runs as its object is being destroyed.
		/// </summary>
		public override bool ephemeral{ get {return true;} }

		/// <summary>
		/// An empty Update stops it being stepped each frame; it runs only from OnDestroy.
		/// </summary>
		private void Update()
		{}

		protected override bool LoopInNextFrame()
		{
			// Never continues into a next frame, since the object will be gone.
			return false;
		}
	}

	[HideInSelector]
	public abstract class OnDestroyProgram : Program
	{
		private void OnDestroy()
		{
			PoolStamp stamp = gameObject.GetComponent<PoolStamp>();
			// Pooled objects, those with a stamp that names a pool, are skipped so returning them
			// to a pool does not fire this program.
			if(stamp==null || stamp.pool==null)
			{
				Setup();
				Step(true);
			}
		}
	}
}
