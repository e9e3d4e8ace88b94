/*
 * Calls a chosen method on a component by reflection and can store its return value in the output
 * variable. BuildCache finds the method by comparing _methodName with a signature string built
 * from each candidate's name and parameter type names. It caches the match and its parameter
 * types, and runs at prepare time and again when the target changes to a compatible type.
 * OnExecute gathers the arguments from the parameter variables, using per-type serialized lists
 * indexed by parameter position as fallbacks. The static Execute then invokes the method, converts
 * the result according to its DataType and logs failures instead of throwing them.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Reflection;
using Object = UnityEngine.Object;

namespace GameFlow
{
	[Help("en", "Executes the specified method using Reflection.")]
	[Help("es", "Ejecuta el método especificado usando Reflection.")]
	[AddComponentMenu("")]
	sealed public class InvokeMethod : Function
	{
		[SerializeField]
		Component
			_target;
		
		[SerializeField]
		Variable
			_targetVar;
		
		[SerializeField]
		string
			_methodName;
		
		[SerializeField]
		int
			_methodIndex;

		/// <summary>
		/// These lists run parallel to the parameters: entry i of the list for parameter i's type
		/// holds that parameter's fallback value. Whether _strings is empty decides which path
		/// OnExecute uses to fill the arguments.
		/// </summary>
		[SerializeField]
		List<string> _strings = new List<string> ();
		
		[SerializeField]
		List<int> _ints = new List<int> ();
		
		[SerializeField]
		List<float> _floats = new List<float> ();
		
		[SerializeField]
		List<Vector2> _vector2s = new List<Vector2> ();
		
		[SerializeField]
		List<Vector3> _vector3s = new List<Vector3> ();
		
		[SerializeField]
		List<Vector4> _vector4s = new List<Vector4> ();
		
		[SerializeField]
		List<Rect> _rects = new List<Rect> ();
		
		[SerializeField]
		List<Color> _colors = new List<Color> ();
		
		[SerializeField]
		List<Object> _objects = new List<Object> ();
		
		[SerializeField]
		List<AnimationCurve> _curves = new List<AnimationCurve> ();
		
		[SerializeField]
		List<Bounds> _bounds = new List<Bounds> ();
		
		[SerializeField]
		List<Quaternion> _quaternions = new List<Quaternion> ();

		[SerializeField]
		List<Variable> _parameters = new List<Variable> ();

		/// <summary>
		/// The component the cache was built for. Each execution compares it with the current
		/// target to decide whether the cache must be rebuilt.
		/// </summary>
		Component
			_lastTarget;
		
		[NonSerialized]
		MethodInfo
			_method;
		
		[NonSerialized]
		object[]
			_parameterValues;

		[NonSerialized]
		System.Type[]
			_paramTypes;
		
		[NonSerialized]
		DataType[]
			_paramDataTypes;

		public Component target {
			get { return _targetVar.GetValue ((Object)_target) as Component; }
		}
		
		/// <summary>
		/// BuildCache reads _lastTarget, so it has to be assigned here before OnPrepare builds the
		/// cache.
		/// </summary>
		protected override void OnLoad ()
		{
			_lastTarget = target;
		}

		protected override void OnPrepare ()
		{
			BuildCache ();
		}

		void BuildCache ()
		{
			// Cleared first so that a failed lookup does not leave a method found on an earlier
			// target.
			_method = null;
			
			if (_lastTarget == null) {
				return;
			}
			
			var methods = RuntimeReflection.GetMethods (_lastTarget, true);
			
			if (methods == null) {
				return;
			}
			
			for (int i = 0; i < methods.Length; i++) {
				var parameters = methods [i].GetParameters ();
				
				// Builds the key to match. A method Move with two parameters whose nice names are
				// A and B gives "Move ( A, B )", and a parameterless Move gives just "Move".
				string parameterList = (parameters.Length > 0 ? " ( " : "");
				
				if (parameters.Length > 0) {
					for (int p = 0; p < parameters.Length; p++) {
						var type = TypeUtils.GetNiceName (parameters [p].ParameterType);
						parameterList += type + (p < parameters.Length - 1 ? ", " : "");
					}
					
					parameterList += " )";
				}

				// The comparison is an exact string match and the first match wins, so overloads
				// are told apart only by their parameter type names.
				if (_methodName == methods [i].Name + parameterList) {
					_method = methods [i];
					break;
				}
			}
			
			if (_method != null) {
				var parameters = _method.GetParameters ();
				
				// _paramDataTypes later decides which fallback list each argument is read from,
				// and _paramTypes supplies the enum type for Enum arguments.
				if (parameters.Length > 0) {
					_parameterValues = new object[parameters.Length];
					_paramTypes = new System.Type[parameters.Length];
					_paramDataTypes = new DataType[parameters.Length];
					
					for (int i = 0; i < parameters.Length; i++) {
						_paramTypes [i] = parameters [i].ParameterType;
						_paramDataTypes [i] = DataTypeUtils.ToDataType (parameters [i].ParameterType);
					}
				}
			}
		}

		protected override void OnExecute ()
		{
			var target = this.target;
			
			if (target == null) {
				return;
			}
			
			// A new target is accepted only if its type is the previous target's type or derives
			// from it. Otherwise the call is skipped. An accepted target gets a freshly built
			// cache.
			if (target != _lastTarget) {
				if (_lastTarget != null) {
					var lastType = _lastTarget.GetType ();
					var type = target.GetType ();
					
					if (!lastType.IsAssignableFrom (type)) {
						return;
					}
				}
				
				_lastTarget = target;
				BuildCache ();
			}
			
			if (_method == null) {
				return;
			}

			// Deep Copy
			if (_strings.Count == 0) {
				// With no serialized strings, each argument comes directly from its parameter
				// variable's ToSystemObject, or is null when the slot is empty.
				for (int i = 0; i < _parameters.Count; i++) {
					_parameterValues[i] = (_parameters[i] != null ? _parameters[i].ToSystemObject () : null);
				}
			}
			
			// Otherwise each parameter variable is read with the entry at the same index in the
			// list for its DataType as fallback. The indexing assumes those lists hold at least
			// _parameters.Count entries.
			for (int i = 0; _strings.Count > 0 && i < _parameters.Count; i++) {
				switch (_paramDataTypes [i])
				{
				case DataType.String:
				case DataType.Tag:
					_parameterValues [i] = _parameters [i].GetValue (_strings [i]);
					break;
				
				case DataType.Integer:
				case DataType.Layer:
					_parameterValues [i] = _parameters [i].GetValue (_ints [i]);
					break;
				
				case DataType.Float:
					_parameterValues [i] = _parameters [i].GetValue (_floats [i]);
					break;
				
				case DataType.Boolean:
				case DataType.Toggle:
					// Booleans and toggles are stored as ints, and any nonzero value becomes true.
					// For example, 2 gives true and 0 gives false.
					_parameterValues [i] = (_parameters [i].GetValue (_ints [i]) != 0 ? true : false);
					break;
				
				case DataType.Vector2:
					_parameterValues [i] = _parameters [i].GetValue (_vector2s [i]);
					break;
				
				case DataType.Vector3:
					_parameterValues [i] = _parameters [i].GetValue (_vector3s [i]);
					break;
				
				case DataType.Vector4:
					_parameterValues [i] = _parameters [i].GetValue (_vector4s [i]);
					break;
				
				case DataType.Rect:
					_parameterValues [i] = _parameters [i].GetValue (_rects [i]);
					break;
				
				case DataType.Color:
					_parameterValues [i] = _parameters [i].GetValue (_colors [i]);
					break;
				
				case DataType.Object:
					var obj = _parameters [i].GetValue (_objects [i]);
					_parameterValues [i] = (obj == null ? null : obj);
					break;
				
				case DataType.Enum:
					// The enum fallback is built by converting the stored int to the parameter's
					// enum type, so 1 becomes the member whose value is 1.
					_parameterValues [i] = _parameters [i].GetValue ((Enum)Enum.ToObject (_paramTypes [i], Convert.ToInt32 (_ints [i])));
					break;
				
				case DataType.AnimationCurve:
					_parameterValues [i] = _parameters [i].GetValue (_curves [i]);
					break;
				
				case DataType.Bounds:
					_parameterValues [i] = _parameters [i].GetValue (_bounds [i]);
					break;
				
				case DataType.Quaternion:
					_parameterValues [i] = _parameters [i].GetValue (_quaternions [i]);
					break;
				}
			}
			
			Execute (_lastTarget, _method, _parameterValues, _output);
		}

		/// <summary>
		/// Does nothing for a null target or method. The return value is written only when output
		/// is set and the method does not return void.
		/// </summary>
		public static void Execute (Component target, MethodInfo method, object[] parameterValues, Variable output)
		{
			if (target == null) {
				return;
			}

			if (method == null) {
				return;
			}
				
			try {
				var result = method.Invoke (target, parameterValues);

				if (output == null || method.ReturnType == typeof(void)) {
					return;
				}
				
				// The conversion is chosen from the declared return type, not the runtime value.
				// Tag, Layer and Toggle results go through their own setters.
				switch (DataTypeUtils.ToDataType (method.ReturnType))
				{
				case DataType.String:
					output.SetValue (Convert.ToString (result));
					break;
				
				case DataType.Tag:
					output.SetTagValue (Convert.ToString (result));
					break;
				
				case DataType.Integer:
					output.SetValue (Convert.ToInt32 (result));
					break;
				
				case DataType.Layer:
					output.SetLayerValue (Convert.ToInt32 (result));
					break;
				
				case DataType.Float:
					output.SetValue ((float)Convert.ToDouble (result));
					break;
				
				case DataType.Boolean:
					output.SetValue (Convert.ToBoolean (result));
					break;
				
				case DataType.Toggle:
					output.SetToggleValue (Convert.ToBoolean (result));
					break;
				
				case DataType.Vector2:
					output.SetValue ((Vector2)result);
					break;
				
				case DataType.Vector3:
					output.SetValue ((Vector3)result);
					break;
				
				case DataType.Vector4:
					output.SetValue ((Vector4)result);
					break;
				
				case DataType.Rect:
					output.SetValue ((Rect)result);
					break;
				
				case DataType.Color:
					output.SetValue ((Color)result);
					break;
				
				case DataType.Object:
					// Object results are stored with the output variable's own type. Enum results
					// are rebuilt as output.type from their integer value.
					output.SetValue ((Object)result, output.type);
					break;
				
				case DataType.Enum:
					output.SetValue ((Enum)System.Enum.ToObject (output.type, Convert.ToInt32 (result)));
					break;
				
				case DataType.AnimationCurve:
					output.SetValue ((AnimationCurve)result);
					break;
				
				case DataType.Bounds:
					output.SetValue ((Bounds)result);
					break;
				
				case DataType.Quaternion:
					output.SetValue ((Quaternion)result);
					break;
				}
			}
			catch (Exception ex) {
				// Any non-null argument whose runtime type is not exactly the declared parameter
				// type is logged as a conversion error. Null arguments are not reported.
				var parameters = method.GetParameters ();
				
				bool isParameterError = false;
				
				for (int i = 0; i < parameters.Length; i++) {
					if (parameterValues [i] != null && parameters [i].ParameterType != parameterValues [i].GetType ()) {
						isParameterError = true;
						
						Log.Error (
							"ERROR: Failed to convert Parameter \"" + StringUtils.SplitCamelCase (parameters [i].Name) + "\"" + 
							"   >>  Expected Type: " + TypeUtils.GetNiceName (parameters [i].ParameterType) + 
							"   >>  Current Type: " + TypeUtils.GetNiceName (parameterValues [i].GetType ()));
					}
				}
				
				// The exception is logged only when no argument mismatch was found. For a
				// TargetInvocationException, the inner exception thrown by the invoked method is
				// logged instead of the wrapper.
				if (!isParameterError) {
					var tie = ex as System.Reflection.TargetInvocationException;
					Debug.LogError (tie != null ? ex.InnerException : ex);
				}
			}
		}
	}
}
