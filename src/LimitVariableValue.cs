/*
 * Clamps a Variable's value between an action's lower bounds and its maximums. Vectors and rects
 * are clamped component by component. The static Execute follows one level of indirection and does
 * nothing for null inputs or a read-only target. Integer, Float, Vector2, Vector3 and Rect values
 * are handled, and other types are left as they are.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Limits the value of the specified Variable.")]
	[Help("es", "Limita el valor de la Variable especificada.")]
	[AddComponentMenu("")]
	sealed public class LimitVariableValue : LimitValueAction
	{
		[SerializeField]
		Variable
			_variable;
		
		public Variable variable { 
			get { return _variable; }
		}
		
		protected override void OnExecute ()
		{
			Execute (variable, this);
		}
		
		public static void Execute (Variable variable, LimitValueAction action)
		{
			if (variable == null) {
				return;
			}
			
			if (action == null) {
				return;
			}
			
			var target = (variable.isIndirect ? variable.indirection : variable);
			
			if (target == null) {
				return;
			}
			
			if (target.isReadOnly) {
				return;
			}
			
			switch (target.dataType)
			{
			case DataType.Integer:
				// For example, a value of 12 with bounds 0 and 10 becomes 10.
				target.intValue = Mathf.Clamp (target.intValue, action.intValue, action.maxIntValue);
				break;
				
			case DataType.Float:
				target.floatValue = Mathf.Clamp (target.floatValue, action.floatValue, action.maxFloatValue);
				break;
				
			case DataType.Vector2:
				Vector2 maxV2 ;
				// Each component is clamped on its own, so (5, -2) with min (0, 0) and max (3, 3)
				// becomes (3, 0). The struct is written back only after all its components are
				// set.
				maxV2.x = Mathf.Clamp (target.vector2Value.x, action.vector2Value.x, action.maxVector2Value.x);
				maxV2.y = Mathf.Clamp (target.vector2Value.y, action.vector2Value.y, action.maxVector2Value.y);
				target.vector2Value = maxV2;
				break;
				
			case DataType.Vector3:
				Vector3 maxV3;
				maxV3.x = Mathf.Clamp (target.vector3Value.x, action.vector3Value.x, action.maxVector3Value.x);
				maxV3.y = Mathf.Clamp (target.vector3Value.y, action.vector3Value.y, action.maxVector3Value.y);
				maxV3.z = Mathf.Clamp (target.vector3Value.z, action.vector3Value.z, action.maxVector3Value.z);
				target.vector3Value = maxV3;
				break;

			case DataType.Rect:
				// Width and height are clamped in the same way as position.
				var maxR = RectExt.zero;
				maxR.x = Mathf.Clamp (target.rectValue.x, action.rectValue.x, action.maxRectValue.x);
				maxR.y = Mathf.Clamp (target.rectValue.y, action.rectValue.y, action.maxRectValue.y);
				maxR.width = Mathf.Clamp (target.rectValue.width, action.rectValue.width, action.maxRectValue.width);
				maxR.height = Mathf.Clamp (target.rectValue.height, action.rectValue.height, action.maxRectValue.height);
				target.rectValue = maxR;
				break;
			}
		}
	}
}
