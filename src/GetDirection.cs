/*
 * Computes the vector that points from a first point to a second one and writes it, not
 * normalized, to the output variable. Each point is either a Vector3 or a Transform's world
 * position, chosen separately.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Gets the direction Vector that connects two points.")]
	[Help("es", "Obtiene el vector de dirección que conecta dos puntos.")]
	[AddComponentMenu("")]
	public sealed class GetDirection : Function
	{
		public enum InputType
		{
			Vector3 = 0,
			Transform
		}
		
		#pragma warning disable 0649
		[SerializeField]
		private Vector3 _v1;
		[SerializeField]
		private Transform _t1;
		[SerializeField]
		private Variable _p1Var;
		
		[SerializeField]
		private Transform _t2;
		[SerializeField]
		private Vector3 _v2;
		[SerializeField]
		private Variable _p2Var;
		
		/// <summary>
		/// Stored as an int and cast to InputType in OnExecute. A value outside the enum matches no
		/// case and leaves that point at Vector3.zero.
		/// </summary>
		[SerializeField]
		private int _inputType1 = (int) InputType.Vector3;
		[SerializeField]
		private int _inputType2 = (int) InputType.Vector3;
		#pragma warning restore 0649

		protected override void OnExecute()
		{
			if (_output == null) {
				return;
			}
			
			Vector3 p1 = Vector3.zero, p2 = Vector3.zero;
			
			switch ( (InputType) _inputType1 ) {
			
				case InputType.Vector3:
					p1 = _p1Var.GetValue(_v1);
					break;
				
				case InputType.Transform:
					Transform t1 = _p1Var.GetComponent(_t1);
					if (t1 == null) {
						// A Transform that can't be resolved ends the call without touching the
						// output.
						return;
					}
					p1 = t1.position;
					break;
			}
			
			switch ( (InputType) _inputType2 ) {
			
				case InputType.Vector3:
					p2 = _p2Var.GetValue(_v2);
					break;
				
				case InputType.Transform:
					Transform t2 = _p2Var.GetComponent(_t2);
					if (t2 == null) {
						return;
					}
					p2 = t2.position;
					break;
			}
			
			// Example: p1 (1,0,0) and p2 (4,4,0) give (3,4,0), whose length is 5.
			var v = p2 - p1;
			_output.SetValue(v);
		}
	}
}
