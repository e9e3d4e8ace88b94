/*
 * Exposes a fixed set of engine, input, date, screen and language values as static properties,
 * each read through a Variable component found on a prefab loaded from Resources. The static
 * constructor runs Load on first use of the class, and Load can be called again to rebind every
 * field. Each getter forwards to that Variable's GetValue with a type-specific fallback argument,
 * so the actual value comes from the matching Builtin* component.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace GameFlow
{
	public sealed class Builtin
	{
		/// <summary>
		/// Prefab loaded from Resources under the name "Built-in"; it stays null when no such
		/// resource exists.
		/// </summary>
		private static GameObject _prefab;
		public static GameObject prefab { get { return _prefab; } }

		private static Variable _activeGameObjectVar;
		/// <summary>
		/// Object-typed lookups pass a null UnityEngine.Object as fallback and cast the result, so
		/// a value of another type comes back as null.
		/// </summary>
		public static GameObject activeGameObject { get { return _activeGameObjectVar.GetValue((Object)null) as GameObject; } }

		private static Variable _currentFPSVar;
		public static float currentFPS { get { return _currentFPSVar.GetValue(0f); } }

		private static Variable _dayVar;
		public static int day { get { return _dayVar.GetValue(0); } }

		private static Variable _defaultLanguageVar;
		/// <summary>
		/// Enum-typed lookups box SystemLanguage.English as the fallback and cast the returned Enum
		/// back to SystemLanguage.
		/// </summary>
		public static SystemLanguage defaultLanguage { get { return (SystemLanguage)_defaultLanguageVar.GetValue((Enum)SystemLanguage.English); } }

		private static Variable _deltaTimeVar;
		public static float deltaTime { get { return _deltaTimeVar.GetValue(0f); } }

		private static Variable _deviceNameVar;
		public static string deviceName { get { return _deviceNameVar.GetValue(""); } }

		private static Variable _frameVar;
		public static int frame { get { return _frameVar.GetValue(0); } }

		private static Variable _hourVar;
		public static int hour { get { return _hourVar.GetValue(0); } }

		private static Variable _inputAxisVar;
		public static Vector2 inputAxis { get { return _inputAxisVar.GetValue(Vector2.zero); } }

		private static Variable _inputAxisXVar;
		public static float inputAxisX { get { return _inputAxisXVar.GetValue(0f); } }

		private static Variable _inputAxisYVar;
		public static float inputAxisY { get { return _inputAxisYVar.GetValue(0f); } }

		private static Variable _languageVar;
		public static SystemLanguage language { get { return (SystemLanguage)_languageVar.GetValue((Enum)SystemLanguage.English); } }

		private static Variable _mainCameraVar;
		public static Camera mainCamera { get { return _mainCameraVar.GetValue((Object)null) as Camera; } }

		private static Variable _minuteVar;
		public static int minute { get { return _minuteVar.GetValue(0); } }

		private static Variable _monthVar;
		public static int month { get { return _monthVar.GetValue(0); } }

		private static Variable _mouseAxisVar;
		public static Vector2 mouseAxis { get { return _mouseAxisVar.GetValue(Vector2.zero); } }

		private static Variable _mouseAxisXVar;
		public static float mouseAxisX { get { return _mouseAxisXVar.GetValue(0f); } }

		private static Variable _mouseAxisYVar;
		public static float mouseAxisY { get { return _mouseAxisYVar.GetValue(0f); } }

		private static Variable _mouseDeltaVar;
		public static Vector2 mouseDelta { get { return _mouseDeltaVar.GetValue(Vector2.zero); } }

		private static Variable _mouseDeltaXVar;
		public static float mouseDeltaX { get { return _mouseDeltaXVar.GetValue(0f); } }

		private static Variable _mouseDeltaYVar;
		public static float mouseDeltaY { get { return _mouseDeltaYVar.GetValue(0f); } }

		private static Variable _mousePositionVar;
		public static Vector2 mousePosition { get { return _mousePositionVar.GetValue(Vector2.zero); } }

		private static Variable _mousePositionXVar;
		public static float mousePositionX { get { return _mousePositionXVar.GetValue(0f); } }

		private static Variable _mousePositionYVar;
		public static float mousePositionY { get { return _mousePositionYVar.GetValue(0f); } }

		private static Variable _mouseWheelVar;
		public static float mouseWheel { get { return _mouseWheelVar.GetValue(0f); } }

		private static Variable _nativeResolutionVar;
		public static Vector2 nativeResolution { get { return _nativeResolutionVar.GetValue(Vector2.zero); } }

		private static Variable _screenCenterVar;
		public static Vector2 screenCenter { get { return _screenCenterVar.GetValue(Vector2.zero); } }

		private static Variable _screenSizeVar;
		public static Vector2 screenSize { get { return _screenSizeVar.GetValue(Vector2.zero); } }

		private static Variable _secondVar;
		public static int second { get { return _secondVar.GetValue(0); } }

		private static Variable _yearVar;
		public static int year { get { return _yearVar.GetValue(0); } }

		/// <summary>
		/// Runs once, before the first access to any static member, so every property is bound
		/// without an explicit setup call.
		/// </summary>
		static Builtin()
		{
			Load();
		}

		public static void Load()
		{
			_prefab = Resources.Load<GameObject>("Built-in");
			// Without the prefab, Load leaves every Variable field as it was (null on the first
			// call).
			if (_prefab == null) return;
			// Components are keyed by their concrete type name, e.g. a BuiltinDay component is
			// stored under "BuiltinDay".
			var variables = new Dictionary<string, Variable>();
			var vars = _prefab.GetComponents<Variable>();
			// If the prefab carries two components of the same type, the later one in
			// GetComponents order overwrites the earlier one.
			for (int i = 0; i < vars.Length; i++) variables[vars[i].GetType().Name] = vars[i];
			// The dictionary indexer throws KeyNotFoundException if the prefab lacks any of these
			// component types, leaving the fields after it unassigned.
			_activeGameObjectVar = variables["BuiltinActiveGameObject"];
			_currentFPSVar = variables["BuiltinCurrentFPS"];
			_dayVar = variables["BuiltinDay"];
			_defaultLanguageVar = variables["BuiltinDefaultLanguage"];
			_deltaTimeVar = variables["BuiltinDeltaTime"];
			_deviceNameVar = variables["BuiltinDeviceName"];
			_frameVar = variables["BuiltinFrame"];
			_hourVar = variables["BuiltinHour"];
			_inputAxisVar = variables["BuiltinInputAxis"];
			_inputAxisXVar = variables["BuiltinInputAxisX"];
			_inputAxisYVar = variables["BuiltinInputAxisY"];
			_languageVar = variables["BuiltinLanguage"];
			_mainCameraVar = variables["BuiltinMainCamera"];
			_minuteVar = variables["BuiltinMinute"];
			_monthVar = variables["BuiltinMonth"];
			_mouseAxisVar = variables["BuiltinMouseAxis"];
			_mouseAxisXVar = variables["BuiltinMouseAxisX"];
			_mouseAxisYVar = variables["BuiltinMouseAxisY"];
			_mouseDeltaVar = variables["BuiltinMouseDelta"];
			_mouseDeltaXVar = variables["BuiltinMouseDeltaX"];
			_mouseDeltaYVar = variables["BuiltinMouseDeltaY"];
			_mousePositionVar = variables["BuiltinMousePosition"];
			_mousePositionXVar = variables["BuiltinMousePositionX"];
			_mousePositionYVar = variables["BuiltinMousePositionY"];
			_mouseWheelVar = variables["BuiltinMouseWheel"];
			_nativeResolutionVar = variables["BuiltinNativeResolution"];
			_screenCenterVar = variables["BuiltinScreenCenter"];
			_screenSizeVar = variables["BuiltinScreenSize"];
			_secondVar = variables["BuiltinSecond"];
			_yearVar = variables["BuiltinYear"];
		}
	}
}
