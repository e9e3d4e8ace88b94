using UnityEngine;

namespace GameFlow
{
	public static class QuaternionExt
	{
		/// <summary>
		/// The quaternion with all four components zero (not a rotation; identity is (0,0,0,1)).
		/// </summary>
		public static Quaternion zero { get { return new Quaternion(0, 0, 0, 0); } }
	}
}
