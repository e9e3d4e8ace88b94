/*
 * A built-in Vector2 Variable combining the "Horizontal" axis into x and the "Vertical" axis into
 * y from Unity's input manager.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "A built-in Variable that returns the current value of the virtual input axis, both horizontal and vertical.")]
	[Help("es", "Una Variable integrada que devuelve el valor de los ejes virtuales de entrada, tanto horizontal como vertical.")]
	[AddComponentMenu("")]
	public sealed class BuiltinInputAxis : BuiltinVariable
	{
		/// <summary>
		/// Static and shared by all instances; in edit mode it is not refreshed, so reads return
		/// the last play-mode values, or zero if none were read.
		/// </summary>
		static Vector2 axis = Vector2.zero;

		public override Vector2 vector2Value
		{
			get
			{
				if (Application.isPlaying)
				{
					// Both axes are read again on every access in play mode, so the value tracks
					// the current frame.
					axis.x = Input.GetAxis("Horizontal");
					axis.y = Input.GetAxis("Vertical");
				}
				return axis;
			}
		}

		protected override System.Type GetVariableType()
		{
			return typeof(Vector2);
		}

		protected override string GetVariableId()
		{
			return "Input Axis";
		}
	}
}
