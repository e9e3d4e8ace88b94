/*
 * Sets one chosen property of a SpriteRenderer when the action runs. OnExecute resolves the
 * renderer through _targetVar with _target passed in and stops if none is found. It then switches
 * on _property and assigns a value obtained by passing _valueVar and the matching inspector field
 * to VariableExt.GetValue. Enum results are cast back to their type, materials and sprites go
 * through an as cast, and ProbeAnchor is resolved as a component. OnReset preselects a
 * SpriteRenderer on the same GameObject.
 */
using UnityEngine;
using UnityEngine.Rendering;

namespace GameFlow
{
	/* Action that sets a peroperty of a SpriteRenderer.  */
	[AddComponentMenu("")]
	[Help("en","Sets a property of the specified SpriteRenderer.")]
	[Help("es","Modifica una propiedad del componente SpriteRenderer especificado.")]
	public sealed class SetSpriteRendererProperty : Action
	{
		// Public Enums

		public enum Property
		{
			/// <summary>
			/// Assets store the chosen member by its integer value; later members follow the
			/// alphabetical run, so new members belong at the end to keep existing selections.
			/// </summary>
			Color,
			Enabled,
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
			Sprite,
			LightProbeUsage,
			FlipX,
			FlipY,
			AdaptiveModeThreshold,
			DrawMode,
			MaskInteraction,
			Size,
			TileMode,
		}

		// Inspector

	
		[SerializeField] private SpriteRenderer _target = null;
		[SerializeField] private Variable _targetVar;

		/// <summary>
		/// Defaults to Color; only the case matching this value runs.
		/// </summary>
		[SerializeField] private Property _property = Property.Color;
		[SerializeField] private float _adaptiveModeThresholdValue = 0;
		[SerializeField] private Color _colorValue;
		[SerializeField] private SpriteDrawMode _drawModeValue = SpriteDrawMode.Simple;
		[SerializeField] private bool _enabledValue;
		/// <summary>
		/// Read by both FlipX and FlipY, so the two properties share one inspector value.
		/// </summary>
		[SerializeField] private bool _flipValue = false;
		[SerializeField] private int _lightmapIndexValue;
		[SerializeField] private Vector4 _lightmapScaleOffsetValue = Vector4.zero;
		[SerializeField] private Material _materialValue = null;
		[SerializeField] private SpriteMaskInteraction _maskInteractionValue = SpriteMaskInteraction.None;
		[SerializeField] private Transform _probeAnchorValue = null;
		[SerializeField] private Vector4 _realtimeLightmapScaleOffsetValue = Vector4.zero;
		[SerializeField] private bool _receiveShadowsValue;
		[SerializeField] private ReflectionProbeUsage _reflectionProbeUsageValue;
		[SerializeField] private ShadowCastingMode _shadowCastingModeValue;
		[SerializeField] private Material _sharedMaterialValue = null;
		[SerializeField] private Vector2 _sizeValue = Vector2.zero;
		[SerializeField] private int _sortingLayerIDValue = 0;
		[SerializeField] private string _sortingLayerNameValue;
		[SerializeField] private int _sortingOrderValue = 0;
		[SerializeField] private Sprite _spriteValue = null;
		[SerializeField] private LightProbeUsage _lightProbeUsageValue;
		[SerializeField] private SpriteTileMode _tileModeValue = SpriteTileMode.Continuous;

		/// <summary>
		/// The single value source for whichever property is chosen.
		/// </summary>
		[SerializeField] private Variable _valueVar;

		// Messages

		protected override void OnReset()
		{
			// Null when the GameObject has no SpriteRenderer.
			_target = gameObject.GetComponent<SpriteRenderer>();
		}

		protected override void OnExecute()
		{
			var instance = _targetVar.GetComponent<SpriteRenderer>(_target);

			// A missing or destroyed renderer makes the action do nothing.
			if (instance == null) { return; }

			switch (_property)
			{
				case Property.AdaptiveModeThreshold:
					instance.adaptiveModeThreshold = VariableExt.GetValue(_valueVar, _adaptiveModeThresholdValue);
					break;

				case Property.Color:
					instance.color = VariableExt.GetValue(_valueVar, _colorValue);
					break;

				case Property.DrawMode:
					// GetValue's result is cast back to SpriteDrawMode; the other enum cases use
					// the same pattern.
					instance.drawMode = (SpriteDrawMode)VariableExt.GetValue(_valueVar, _drawModeValue);
					break;

				case Property.Enabled:
					instance.enabled = VariableExt.GetValue(_valueVar, _enabledValue);
					break;

				case Property.FlipX:
					instance.flipX = VariableExt.GetValue(_valueVar, _flipValue);
					break;

				case Property.FlipY:
					// Uses the same _flipValue as FlipX.
					instance.flipY = VariableExt.GetValue(_valueVar, _flipValue);
					break;

				case Property.LightmapIndex:
					instance.lightmapIndex = VariableExt.GetValue(_valueVar, _lightmapIndexValue);
					break;

				case Property.LightmapScaleOffset:
					instance.lightmapScaleOffset = VariableExt.GetValue(_valueVar, _lightmapScaleOffsetValue);
					break;

				case Property.LightProbeUsage:
					instance.lightProbeUsage = (LightProbeUsage)VariableExt.GetValue(_valueVar, _lightProbeUsageValue);
					break;

				case Property.MaskInteraction:
					instance.maskInteraction = (SpriteMaskInteraction)VariableExt.GetValue(_valueVar, _maskInteractionValue);
					break;

				case Property.Material:
					// The as cast assigns null when the value is not a Material.
					instance.material = VariableExt.GetValue(_valueVar, _materialValue) as Material;
					break;

				case Property.ProbeAnchor:
					// Resolved as a component through _valueVar rather than through GetValue.
					instance.probeAnchor = _valueVar.GetComponent<Transform>(_probeAnchorValue);
					break;

				case Property.RealtimeLightmapScaleOffset:
					instance.realtimeLightmapScaleOffset = VariableExt.GetValue(_valueVar, _realtimeLightmapScaleOffsetValue);
					break;

				case Property.ReceiveShadows:
					instance.receiveShadows = VariableExt.GetValue(_valueVar, _receiveShadowsValue);
					break;

				case Property.ReflectionProbeUsage:
					instance.reflectionProbeUsage = (ReflectionProbeUsage)VariableExt.GetValue(_valueVar, _reflectionProbeUsageValue);
					break;

				case Property.ShadowCastingMode:
					instance.shadowCastingMode = (ShadowCastingMode)VariableExt.GetValue(_valueVar, _shadowCastingModeValue);
					break;

				case Property.SharedMaterial:
					instance.sharedMaterial = VariableExt.GetValue(_valueVar, _sharedMaterialValue) as Material;
					break;

				case Property.Size:
					instance.size = VariableExt.GetValue(_valueVar, _sizeValue);
					break;

				case Property.SortingLayerID:
					// SortingLayerID and SortingLayerName both select the sorting layer, so
					// whichever was set last decides it.
					instance.sortingLayerID = VariableExt.GetValue(_valueVar, _sortingLayerIDValue);
					break;

				case Property.SortingLayerName:
					instance.sortingLayerName = VariableExt.GetValue(_valueVar, _sortingLayerNameValue);
					break;

				case Property.SortingOrder:
					// Higher values draw on top of lower ones within the same sorting layer.
					instance.sortingOrder = VariableExt.GetValue(_valueVar, _sortingOrderValue);
					break;

				case Property.Sprite:
					// The as cast assigns null when the value is not a Sprite, leaving the
					// renderer without a sprite.
					instance.sprite = VariableExt.GetValue(_valueVar, _spriteValue) as Sprite;
					break;

				case Property.TileMode:
					instance.tileMode = (SpriteTileMode)VariableExt.GetValue(_valueVar, _tileModeValue);
					break;
			}
		}
	}
}
