/*
 * Finds the list item that lies farthest from a reference position and writes its GameObject to
 * the output variable. OnExecute resolves the reference as either a Transform's position or a
 * Vector3 point, then passes the list from GetList and that position to ExecuteWith. ExecuteWith
 * handles lists typed as Transform or GameObject and writes null when no item qualifies.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Gets the farthest item in the specified List to an indicated reference point or object.")]
	[Help("es", "Devuelve el elemento más lejano de la List especificada al punto un objeto de referencia indicado.")]
	[AddComponentMenu("")]
	public sealed class GetFarthest : ListFunction
	{
		public enum ReferenceType
		{
			Transform = 0,
			Point
		}
		
		#pragma warning disable 0649
		[SerializeField]
		private ReferenceType _referenceType;
		[SerializeField]
		private Transform _reference;
		[SerializeField]
		private Variable _referenceVar;
		[SerializeField]
		private Vector3 _referencePoint;
		[SerializeField]
		private Variable _referencePointVar;
		#pragma warning restore 0649

		protected override void OnExecute()
		{
			if (_output == null) {
				return;
			}
			
			Vector3 reference = Vector3.zero;
			
			switch (_referenceType)
			{
				case ReferenceType.Transform:
					Transform t = _referenceVar.GetComponent(_reference);
					if (t == null) {
						// A missing reference Transform clears the output to null instead of
						// leaving an old result in place.
						_output.SetValue((GameObject)null);
						return;
					}
					reference = t.position;
					break;
					
				case ReferenceType.Point:
					reference = _referencePointVar.GetValue(_referencePoint);
					break;
			}
			
			ExecuteWith(GetList(), reference, _output);
		}
		
		/// <summary>
		/// Distances are compared squared, which keeps the same ordering as true distances without
		/// taking a square root.
		/// </summary>
		public static void ExecuteWith(List list, Vector3 reference, Variable output)
		{
			if (list == null) {
				return;
			}
			
			if (output == null) {
				return;
			}
			
			int len = list.Count;
			float maxSqrtDistance = 0.0f;
			int maxDistanceIndex = -1;
			
			if (list.type == typeof(Transform))
			{				
				for (int i = 0; i < len; i++)
				{
					Transform t = list.GetObjectAt(i) as Transform;
					if (t != null)
					{
						float sqrtDistance = Vector3.SqrMagnitude(t.position - reference);
						
						// The maxDistanceIndex < 0 test makes the first non-null item win even at
						// distance zero. After that, only a strictly larger distance replaces it,
						// so ties keep the earlier item. Example: with the reference at (0,0,0)
						// and items at (1,0,0) and (0,3,0), the squared distances are 1 and 9, so
						// index 1 wins.
						if (sqrtDistance > maxSqrtDistance || maxDistanceIndex < 0)
						{
							maxDistanceIndex = i;
							maxSqrtDistance = sqrtDistance;
						}
					}
				}
				
				if (maxDistanceIndex >= 0)
				{
					output.SetValue( (list.GetObjectAt(maxDistanceIndex) as Transform).gameObject );
					return;
				}
			}
			else if (list.type == typeof(GameObject))
			{
				for (int i = 0; i < len; i++)
				{
					GameObject g = list.GetObjectAt(i) as GameObject;
					if (g != null)
					{
						Transform t = g.transform;
						float sqrtDistance = Vector3.SqrMagnitude(t.position - reference);
						
						if (sqrtDistance > maxSqrtDistance || maxDistanceIndex < 0)
						{
							maxDistanceIndex = i;
							maxSqrtDistance = sqrtDistance;
						}
					}
				}
				
				if (maxDistanceIndex >= 0)
				{
					output.SetValue( list.GetObjectAt(maxDistanceIndex) as GameObject );
					return;
				}
			}
			
			// Reached for an empty list, a list holding only null items, or a list of any other
			// type.
			output.SetValue((GameObject)null);
		}
	}
}
