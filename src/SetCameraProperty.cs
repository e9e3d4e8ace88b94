/*
 * Writes one selected Camera property when the action executes. The camera comes from
 * _targetVar.GetComponent and the value from _valueVar.GetValue, each given the matching inspector
 * field, and _property chooses the single assignment made. Value fields are shared by type: every
 * float property reads _floatValue, every bool property reads _boolValue, and both mask properties
 * read _layersValue.
 */
using UnityEngine;

namespace GameFlow {

	[AddComponentMenu("")]
	[Help("en", "Sets a property of the specified Camera.")]
	[Help("es", "Modifica una propiedad de la Camera especificada.")]
	public sealed class SetCameraProperty : Action {
		/// <summary>
		/// Like any serialized enum, _property is stored by integer position, so members must keep
		/// their order for saved actions to keep their meaning.
		/// </summary>
		public enum Property {
			Aspect,
			BackgroundColor,
			ClearFlags,
			CullingMask,
			Depth,
			DepthTextureMode,
			Enabled,
			EventMask,
			FarClipPlane,
			FieldOfView,
			HDR,
			LayerCullDistances,
			LayerCullSpherical,
			NearClipPlane,
			Ortographic,
			OrtographicSize,
			PixelRect,
			Rect,
			RenderingPath,
			StereoConvergence,
			StereoSeparation,
			TargetTexture,
			TransparencySortMode,
			UseOcclusionCulling,
		};

        
		// target
		[SerializeField] Camera _target;
		[SerializeField] Variable _targetVar;

		// property
		[SerializeField] Property _property;

		// value
		[SerializeField] float _floatValue;
		[SerializeField] bool _boolValue;
		[SerializeField] Color _colorValue;
		[SerializeField] CameraClearFlags _clearFlagsValue;
		[SerializeField] Rect _rectValue;
		/// <summary>
		/// A LayerMask converts to an int bit mask where bit n stands for layer n. For example,
		/// layers 0 and 5 give 1 + 32 = 33, the form cullingMask and eventMask expect.
		/// </summary>
		[SerializeField] LayerMask _layersValue;
		[SerializeField] DepthTextureMode _depthTextureModeValue;
		[SerializeField] RenderingPath _renderingPathValue;
		[SerializeField] RenderTexture _renderTextureValue;
		[SerializeField] TransparencySortMode _transparencySortModeValue;
		[SerializeField] Variable _valueVar;

		//---------------------------------

		protected override void OnReset() {
			// Camera.main is the first enabled camera tagged MainCamera, or null when none exists,
			// and black is the starting background color.
			_target = Camera.main;
			_colorValue = Color.black;
		}

		/// <summary>
		/// As in the other actions here, _targetVar comes first; the inspector Camera is used when
		/// no variable is set.
		/// </summary>
		protected override void OnExecute() {
			Camera target = _targetVar.GetComponent<Camera>(_target);
            
            // When no camera is resolved, nothing is written.
            if(target == null) return;

			switch(_property) {
				case Property.Aspect: target.aspect = _valueVar.GetValue(_floatValue); break;
				case Property.BackgroundColor: target.backgroundColor = _valueVar.GetValue(_colorValue); break;
				case Property.ClearFlags: target.clearFlags = (CameraClearFlags) _valueVar.GetValue(_clearFlagsValue); break;
				// The mask is converted to int before GetValue, so a variable supplies the raw bit
				// mask rather than a LayerMask.
				case Property.CullingMask: target.cullingMask = _valueVar.GetValue((int) _layersValue); break;
				case Property.Depth: target.depth = _valueVar.GetValue(_floatValue); break;
				case Property.DepthTextureMode: target.depthTextureMode = (DepthTextureMode) _valueVar.GetValue(_depthTextureModeValue); break;
				case Property.Enabled: target.enabled = _valueVar.GetValue(_boolValue); break;
				case Property.EventMask: target.eventMask = _valueVar.GetValue((int) _layersValue); break;
				case Property.FarClipPlane: target.farClipPlane = _valueVar.GetValue(_floatValue); break;
				case Property.FieldOfView: target.fieldOfView = _valueVar.GetValue(_floatValue); break;
				// The HDR member sets allowHDR on the camera.
				case Property.HDR: target.allowHDR = _valueVar.GetValue(_boolValue); break;
				case Property.LayerCullSpherical: target.layerCullSpherical = _valueVar.GetValue(_boolValue); break;
				case Property.NearClipPlane: target.nearClipPlane = _valueVar.GetValue(_floatValue); break;
				case Property.Ortographic: target.orthographic = _valueVar.GetValue(_boolValue); break;
				// orthographicSize is half the vertical view size in world units and applies only
				// while orthographic is true.
				case Property.OrtographicSize: target.orthographicSize = _valueVar.GetValue(_floatValue); break;
				// pixelRect is in screen pixels while rect is in normalized 0 to 1 viewport
				// coordinates, and both read _rectValue. For example, (0, 0, 0.5, 1) as rect fills
				// the left half of the screen.
				case Property.PixelRect: target.pixelRect = _valueVar.GetValue(_rectValue); break;
				case Property.Rect: target.rect = _valueVar.GetValue(_rectValue); break;
				case Property.RenderingPath: target.renderingPath = (RenderingPath) _valueVar.GetValue(_renderingPathValue); break;
				case Property.StereoConvergence: target.stereoConvergence = _valueVar.GetValue(_floatValue); break;
				case Property.StereoSeparation: target.stereoSeparation = _valueVar.GetValue(_floatValue); break;
				// A value that is not a RenderTexture becomes null through as, which makes the
				// camera render to the screen.
				case Property.TargetTexture: target.targetTexture = _valueVar.GetValue(_renderTextureValue) as RenderTexture; break;
				case Property.TransparencySortMode: target.transparencySortMode = (TransparencySortMode) _valueVar.GetValue(_transparencySortModeValue); break;
				case Property.UseOcclusionCulling: target.useOcclusionCulling = _valueVar.GetValue(_boolValue); break;
			}
		}
		
	}
}
