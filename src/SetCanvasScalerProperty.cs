/*
 * Sets one CanvasScaler property chosen by _property when the action executes. The scaler comes
 * from _targetVar.GetComponent and each value from _valueVar.GetValue, each handed the matching
 * inspector field. Enum results are cast back to the CanvasScaler enum types after GetValue.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GameFlow {

	[AddComponentMenu("")]
	[Help("en", "Modifies the value of a property of the specified Canvas Scaler component.")]
	[Help("es", "Modifica el valor de una propiedad del componente Canvas Scaler especificado.")]
	public sealed class SetCanvasScalerProperty: Action {
		/// <summary>
		/// Stored by integer position when serialized, so member order must stay fixed for saved
		/// actions.
		/// </summary>
		public enum Property {
			DefaultSpriteDPI,
			DynamicPixelsPerUnit,
			FallbackScreenDPI,
			MatchWidthOrHeight,
			PhysicalUnit,
			ReferencePixelsPerUnit,
			ReferenceResolution,
			ScaleFactor,
			ScreenMatchMode,
			UiScaleMode
		};

		
		
		// target
		[SerializeField] CanvasScaler _target;
		[SerializeField] Variable _targetVar;

		// property
		[SerializeField] Property _property;

		// value
		[SerializeField] float _defaultSpriteDPIValue;
		[SerializeField] float _dynamicPixelsPerUnitValue;
		[SerializeField] float _fallbackScreenDPIValue;
		/// <summary>
		/// matchWidthOrHeight is a 0 to 1 blend used in the MatchWidthOrHeight screen match mode,
		/// where 0 follows width and 1 follows height. With a 1920×1080 reference on a 960×1080
		/// screen, 0 gives scale 0.5 and 1 gives scale 1.0.
		/// </summary>
		[SerializeField] float _matchWidthOrHeightValue;
		[SerializeField] CanvasScaler.Unit _physicalUnitValue;
		[SerializeField] float _referencePixelsPerUnitValue;
		[SerializeField] Vector2 _referenceResolutionValue;
		[SerializeField] float _scaleFactorValue;
		[SerializeField] CanvasScaler.ScreenMatchMode _screenMatchModeValue;
        [SerializeField] CanvasScaler.ScaleMode _uiScaleModeValue;
		[SerializeField] Variable _valueVar;

		//---------------------------------

		protected override void OnReset ()
		{
			// GetComponent gives null when this GameObject has no CanvasScaler, and OnExecute
			// returns early if the resolved scaler is null.
			_target = gameObject.GetComponent<CanvasScaler>();
		}

		protected override void OnExecute () {
			var target = _targetVar.GetComponent<CanvasScaler>(_target);
			if(target == null) return;

			switch(_property) {
			case Property.DefaultSpriteDPI: target.defaultSpriteDPI = _valueVar.GetValue(_defaultSpriteDPIValue); break;
			case Property.DynamicPixelsPerUnit: target.dynamicPixelsPerUnit = _valueVar.GetValue(_dynamicPixelsPerUnitValue); break;
			case Property.FallbackScreenDPI: target.fallbackScreenDPI = _valueVar.GetValue(_fallbackScreenDPIValue); break;
			case Property.MatchWidthOrHeight: target.matchWidthOrHeight = _valueVar.GetValue(_matchWidthOrHeightValue); break;
			case Property.PhysicalUnit: target.physicalUnit = (CanvasScaler.Unit) _valueVar.GetValue(_physicalUnitValue); break;
			case Property.ReferencePixelsPerUnit: target.referencePixelsPerUnit = _valueVar.GetValue(_referencePixelsPerUnitValue); break;
			case Property.ReferenceResolution: target.referenceResolution = _valueVar.GetValue(_referenceResolutionValue); break;
			// scaleFactor is used in ConstantPixelSize mode, referenceResolution in
			// ScaleWithScreenSize, and the DPI and physical-unit values in ConstantPhysicalSize,
			// so which member has an effect depends on uiScaleMode.
			case Property.ScaleFactor: target.scaleFactor = _valueVar.GetValue(_scaleFactorValue); break;
			case Property.ScreenMatchMode: target.screenMatchMode = (CanvasScaler.ScreenMatchMode) _valueVar.GetValue(_screenMatchModeValue); break;
			case Property.UiScaleMode: target.uiScaleMode = (CanvasScaler.ScaleMode) _valueVar.GetValue(_uiScaleModeValue); break;
			}
		}
	}
}
