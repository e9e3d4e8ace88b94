/*
 * Measures the straight-line distance between two points and writes it as a float to the output
 * variable. Each end's ReferenceType chooses between a Transform's world position, resolved
 * through its variable, and a Vector3 point.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Gets the distance between two points / objects.")]
	[Help("es", "Obtiene la distancia entre dos puntos / objetos.")]
	[AddComponentMenu("")]
	public sealed class GetDistance : Function
	{
		public enum ReferenceType
		{
			Transform = 0,
			Point
		}
		
		#pragma warning disable 0649
		[SerializeField]
		private ReferenceType _type1;
		[SerializeField]
		private Transform _t1;
		[SerializeField]
		private Variable _t1Var;
		[SerializeField]
		private Vector3 _p1;
		[SerializeField]
		private Variable _p1Var;
		
		[SerializeField]
		private ReferenceType _type2;
		[SerializeField]
		private Transform _t2;
		[SerializeField]
		private Variable _t2Var;
		[SerializeField]
		private Vector3 _p2;
		[SerializeField]
		private Variable _p2Var;
		#pragma warning restore 0649

		protected override void OnExecute()
		{
			if (_output == null) {
				return;
			}
			
			Vector3 p1 = Vector3.zero, p2 = Vector3.zero;
			
			switch (_type1)
			{
				case ReferenceType.Transform:
					Transform t1 = _t1Var.GetComponent(_t1);
					// If either Transform can't be resolved, the call returns early and the output
					// keeps its previous value.
					if (t1 == null) {
						return;
					}
					p1 = t1.position;
					break;
					
				case ReferenceType.Point:
					p1 = _p1Var.GetValue(_p1);
					break;
			}
			
			switch (_type2)
			{
				case ReferenceType.Transform:
					Transform t2 = _t2Var.GetComponent(_t2);
					if (t2 == null) {
						return;
					}
					p2 = t2.position;
					break;
					
				case ReferenceType.Point:
					p2 = _p2Var.GetValue(_p2);
					break;
			}
			
			// The order of the points doesn't matter. For example, (0,0,0) and (3,4,0) give 5.
			var v =	Vector3.Distance(p1, p2);
			_output.SetValue(v);
		}
	}
}
