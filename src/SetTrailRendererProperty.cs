/*
 * Applies one property of a TrailRenderer when the action executes, with the renderer resolved
 * through _targetVar or the serialized _target and the case chosen by _property. Each case reads
 * its own serialized field through _valueVar, casting to the rendering enums or to Material where
 * needed. OnReset fills _target from the same GameObject.
 */
using UnityEngine;
using UnityEngine.Rendering;

namespace GameFlow
{
	[Help("en", "Sets a property of the specified TrailRenderer.")]
	[Help("es", "Modifica una propiedad del componente TrailRenderer especificado.")]
	[AddComponentMenu("")]
	public sealed class SetTrailRendererProperty : Action
	{
		/// <summary>
		/// Emitting follows LightProbeUsage at the end of the list; since Unity saves the chosen
		/// member as an integer, new members belong after it so saved selections keep pointing at
		/// the same property.
		/// </summary>
		public enum Property
		{
			Autodestruct,
			Enabled,
			EndWidth,
			LightmapIndex,
			LightmapScaleOffset,
			Material,
			Materials,
			ProbeAnchor,
			RealtimeLightmapScaleOffset,
			ReceiveShadows,
			ReflectionProbeUsage,
			ShadowCastingMode,
			SharedMaterial,
			SharedMaterials,
			SortingLayerID,
			SortingLayerName,
			SortingOrder,
			StartWidth,
			Time,
			LightProbeUsage,
			Emitting,
		}

		protected override void OnReset()
		{
			_target = gameObject.GetComponent<TrailRenderer>();
		}

		protected override void OnExecute()
		{
			var t = _targetVar.GetComponent(_target);
			// When no renderer is found the action simply returns, reporting nothing.
			if (t == null) return;

			switch (_property)
			{
				// With autodestruct on, Unity destroys the GameObject after it has been idle for
				// the trail's time.
				case Property.Autodestruct: t.autodestruct = _valueVar.GetValue(_autodestructValue); break;
				// Emitting controls whether new points are added while existing ones still fade
				// out; Enabled switches the whole renderer.
				case Property.Emitting: t.emitting = _valueVar.GetValue(_emittingValue); break;
				case Property.Enabled: t.enabled = _valueVar.GetValue(_enabledValue); break;
				case Property.EndWidth: t.endWidth = _valueVar.GetValue(_endWidthValue); break;
				case Property.LightmapIndex: t.lightmapIndex = _valueVar.GetValue(_lightmapIndexValue); break;
				// The Vector4 holds lightmap UV scale in x and y and offset in z and w; the
				// realtime variant uses the same layout.
				case Property.LightmapScaleOffset: t.lightmapScaleOffset = _valueVar.GetValue(_lightmapScaleOffsetValue); break;
				// A value that is not a Material becomes null through `as`, and that null is what
				// gets assigned.
				case Property.Material: t.material = _valueVar.GetValue(_materialValue) as Material; break;
				case Property.ProbeAnchor: t.probeAnchor = _valueVar.GetComponent(_probeAnchorValue); break;
				case Property.RealtimeLightmapScaleOffset: t.realtimeLightmapScaleOffset = _valueVar.GetValue(_realtimeLightmapScaleOffsetValue); break;
				case Property.ReceiveShadows: t.receiveShadows = _valueVar.GetValue(_receiveShadowsValue); break;
				case Property.ReflectionProbeUsage: t.reflectionProbeUsage = (ReflectionProbeUsage)_valueVar.GetValue(_reflectionProbeUsageValue); break;
				case Property.ShadowCastingMode: t.shadowCastingMode = (ShadowCastingMode)_valueVar.GetValue(_shadowCastingModeValue); break;
				case Property.SharedMaterial: t.sharedMaterial = _valueVar.GetValue(_sharedMaterialValue) as Material; break;
				// SortingLayerID and SortingLayerName are two ways to pick the same sorting layer,
				// each from its own field.
				case Property.SortingLayerID: t.sortingLayerID = _valueVar.GetValue(_sortingLayerIDValue); break;
				case Property.SortingLayerName: t.sortingLayerName = _valueVar.GetValue(_sortingLayerNameValue); break;
				case Property.SortingOrder: t.sortingOrder = _valueVar.GetValue(_sortingOrderValue); break;
				case Property.StartWidth: t.startWidth = _valueVar.GetValue(_startWidthValue); break;
				// time is how many seconds each trail point lives, so 0.5 gives a trail about half
				// a second long.
				case Property.Time: t.time = _valueVar.GetValue(_timeValue); break;
				case Property.LightProbeUsage: t.lightProbeUsage = (LightProbeUsage)_valueVar.GetValue(_lightProbeUsageValue); break;
			}
		}

		[SerializeField] private TrailRenderer _target;
		[SerializeField] private Variable _targetVar;

		[SerializeField] private Property _property;
		[SerializeField] private bool _autodestructValue;
		[SerializeField] private bool _emittingValue;
		[SerializeField] private bool _enabledValue;
		[SerializeField] private float _endWidthValue;
		[SerializeField] private int _lightmapIndexValue;
		[SerializeField] private Vector4 _lightmapScaleOffsetValue;
		[SerializeField] private Material _materialValue;
		[SerializeField] private Transform _probeAnchorValue;
		[SerializeField] private Vector4 _realtimeLightmapScaleOffsetValue;
		[SerializeField] private bool _receiveShadowsValue;
		[SerializeField] private ReflectionProbeUsage _reflectionProbeUsageValue;
		[SerializeField] private ShadowCastingMode _shadowCastingModeValue;
		[SerializeField] private Material _sharedMaterialValue;
		[SerializeField] private int _sortingLayerIDValue;
		[SerializeField] private string _sortingLayerNameValue;
		[SerializeField] private int _sortingOrderValue;
		[SerializeField] private float _startWidthValue;
		[SerializeField] private float _timeValue;


		[SerializeField] private LightProbeUsage _lightProbeUsageValue;
		[SerializeField] private Variable _valueVar;
	}
}
