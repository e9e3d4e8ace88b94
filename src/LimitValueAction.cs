/*
 * Holds the upper bounds used by limit actions, one serialized maximum per supported type.
 * LimitVariableValue pairs these with the inherited intValue, floatValue and similar values as
 * lower bounds.
 */
using UnityEngine;

namespace GameFlow
{
	public abstract class LimitValueAction : ValueAction
	{
		[SerializeField]
		int
			_maxIntValue;

		[SerializeField]
		float
			_maxFloatValue;
		
		[SerializeField]
		Rect
			_maxRectValue;
		
		[SerializeField]
		Vector2
			_maxVector2Value;
		
		[SerializeField]
		Vector3
			_maxVector3Value;

		/// <summary>
		/// A single variable overrides whichever maximum is read. Each max getter passes its own
		/// field as the fallback.
		/// </summary>
		[SerializeField]
		Variable
			_maxValueVar;

		public int maxIntValue { 
			get { return _maxValueVar.GetValue (_maxIntValue); }
		}

		public float maxFloatValue { 
			get { return _maxValueVar.GetValue (_maxFloatValue); }
		}
		
		public Rect maxRectValue { 
			get { return _maxValueVar.GetValue (_maxRectValue); }
		}
		
		public Vector2 maxVector2Value { 
			get { return _maxValueVar.GetValue (_maxVector2Value); }
		}
		
		public Vector3 maxVector3Value { 
			get { return _maxValueVar.GetValue (_maxVector3Value); }
		}
		
		public Variable maxValueVar { 
			get { return _maxValueVar; }
		}
	}
}
