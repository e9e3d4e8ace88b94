/*
 * Exchanges the stored values of two Variables. Each argument is first followed through its
 * indirection when it is indirect. The swap goes ahead only if both resolved Variables exist, are
 * writable and share a type. The first Variable's data type then picks the typed property pair,
 * and the value moves through a temporary so neither side is lost.
 */
using UnityEngine;
using System;

namespace GameFlow
{
	[AddComponentMenu("")]
	[Help("en","Swaps the values of the specified Variables.")]
	[Help("es","Intercambia el valor de las Variables especificadas.")]
	public sealed class SwapValues: Action
	{
		[SerializeField] private Variable _variable1;
		[SerializeField] private Variable _variable2;

		public SwapValues()
		{
		}

		public Variable variable1
		{
			get {
				return _variable1;
			}
		}

		public Variable variable2
		{
			get {
				return _variable2;
			}
		}

		protected override void OnExecute()
		{
			Execute(variable1, variable2);
		}

		/// <summary>
		/// Static, so other code can swap two Variables without this action, and a null argument
		/// ends the call before anything is read.
		/// </summary>
		public static void Execute(Variable variable1, Variable variable2)
		{
			if (variable1 == null) {
				return;
			}
			if (variable2 == null) {
				return;
			}

			// The swap acts on the indirection target, so an indirect Variable changes the
			// Variable it refers to, not itself.
			Variable var1Indirection = variable1.isIndirect ? variable1.indirection : variable1;
			if (var1Indirection == null || var1Indirection.isReadOnly) {
				return;
			}

			Variable var2Indirection = variable2.isIndirect ? variable2.indirection : variable2;
			// Both read-only checks run before any write, so a read-only second Variable leaves
			// the first one untouched as well.
			if (var2Indirection == null || var2Indirection.isReadOnly) {
				return;
			}

			// A data type with no case below leaves both values as they were.
			if (var1Indirection.type != var2Indirection.type) {
				return;
			}

			// dataType is read from the first Variable only, and the type check above is what ties
			// it to the second.
			switch (var1Indirection.dataType) {
			case DataType.String:
				// Example: with 'a' and 'b', s keeps 'a', the first takes 'b', then the second
				// takes s, ending as 'b' and 'a'.
				string s = var1Indirection.stringValue;
				var1Indirection.stringValue = var2Indirection.stringValue;
				var2Indirection.stringValue = s;
				break;
			case DataType.Tag:
				string tag = var1Indirection.tagValue;
				var1Indirection.tagValue = var2Indirection.tagValue;
				var2Indirection.tagValue = tag;
				break;
			case DataType.Integer:
				int i = var1Indirection.intValue;
				var1Indirection.intValue = var2Indirection.intValue;
				var2Indirection.intValue = i;
				break;
			case DataType.Layer:
				// Layer uses layerValue and Toggle uses toggleValue rather than the int and bool
				// properties, matching each Variable's data type.
				int l = var1Indirection.layerValue;
				var1Indirection.layerValue = var2Indirection.layerValue;
				var2Indirection.layerValue = l;
				break;
			case DataType.Float:
				float f = var1Indirection.floatValue;
				var1Indirection.floatValue = var2Indirection.floatValue;
				var2Indirection.floatValue = f;
				break;
			case DataType.Boolean:
				bool b = var1Indirection.boolValue;
				var1Indirection.boolValue = var2Indirection.boolValue;
				var2Indirection.boolValue = b;
				break;
			case DataType.Toggle:
				bool t = var1Indirection.toggleValue;
				var1Indirection.toggleValue = var2Indirection.toggleValue;
				var2Indirection.toggleValue = t;
				break;
			case DataType.Vector2:
				Vector2 v2 = var1Indirection.vector2Value;
				var1Indirection.vector2Value = var2Indirection.vector2Value;
				var2Indirection.vector2Value = v2;
				break;
			case DataType.Vector3:
				Vector3 v3 = var1Indirection.vector3Value;
				var1Indirection.vector3Value = var2Indirection.vector3Value;
				var2Indirection.vector3Value = v3;
				break;
			case DataType.Rect:
				Rect r = var1Indirection.rectValue;
				var1Indirection.rectValue = var2Indirection.rectValue;
				var2Indirection.rectValue = r;
				break;
			case DataType.Color:
				Color c = var1Indirection.colorValue;
				var1Indirection.colorValue = var2Indirection.colorValue;
				var2Indirection.colorValue = c;
				break;
			case DataType.Object:
				UnityEngine.Object o = var1Indirection.objectValue;
				var1Indirection.objectValue = var2Indirection.objectValue;
				var2Indirection.objectValue = o;
				break;
			case DataType.Enum:
				Enum e = var1Indirection.enumValue;
				var1Indirection.enumValue = var2Indirection.enumValue;
				var2Indirection.enumValue = e;
				break;
			case DataType.AnimationCurve:
				AnimationCurve ac = var1Indirection.animationCurveValue;
				var1Indirection.animationCurveValue = var2Indirection.animationCurveValue;
				var2Indirection.animationCurveValue = ac;
				break;
			case DataType.Bounds:
				Bounds bounds = var1Indirection.boundsValue;
				var1Indirection.boundsValue = var2Indirection.boundsValue;
				var2Indirection.boundsValue = bounds;
				break;
			case DataType.Quaternion:
				Quaternion q = var1Indirection.quaternionValue;
				var1Indirection.quaternionValue = var2Indirection.quaternionValue;
				var2Indirection.quaternionValue = q;
				break;
			case DataType.Vector4:
				Vector4 v4 = var1Indirection.vector4Value;
				var1Indirection.vector4Value = var2Indirection.vector4Value;
				var2Indirection.vector4Value = v4;
				break;
			}
		}
	}
}
