using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// World settings shared by every program.
	/// </summary>
	public static class World
	{
		private static Vector3 _up = Vector3.up;

		/// <summary>
		/// The up direction used when looking at something (Vector3.up unless set).
		/// </summary>
		public static Vector3 up { get { return _up; } set { _up = value; } }
	}
}
