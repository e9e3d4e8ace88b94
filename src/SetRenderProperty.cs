/*
 * Writes one setting of Unity's global RenderSettings each time the action runs. The serialized
 * _property picks a single switch case in OnExecute. That case reads its value through
 * _valueVar.GetValue, passing the inline field of the matching type. Several properties share
 * _floatValue and _colorValue, so changing _property keeps the stored number or color.
 */
using UnityEngine;
using System;
using Object = UnityEngine.Object;

namespace GameFlow
{
	#region Action class

	[Help("en", "Sets a property of the global Render Settings.")]
	[Help("es", "Modifica una propiedad de los ajustes globales de Render.")]
	[AddComponentMenu("")]
	public sealed class SetRenderProperty: Action
	{
		#region Public types
		/// <summary>Lista de propiedades disponibles.</summary>
		public enum Property
		{
			AmbientLight,
			FlareFadeSpeed,
			FlareStrength,
			Fog,
			FogColor,
			FogDensity,
			FogEndDistance,
			FogMode,
			FogStartDistance,
			HaloStrength,
			Skybox
		}
		#endregion

		#region Public Variables
		/// <summary>
		/// Read only for Property.FogMode, and _materialValue only for Property.Skybox.
		/// </summary>
		[SerializeField] private FogMode _fogModeValue;
		[SerializeField] private Material _materialValue;
		[SerializeField] private Variable _valueVar;
		/// <summary>
		/// Defaults to Fog, which reads _toggleValue (true by default).
		/// </summary>
		[SerializeField] private Property _property = Property.Fog;
		[SerializeField] private Color _colorValue = Color.white;
		[SerializeField] private float _floatValue = 1.0f;
		[SerializeField] private bool _toggleValue = true;
		#endregion

		#region Action implementation

		protected override void OnExecute()
		{
			switch (_property)
			{
				case Property.AmbientLight:
					RenderSettings.ambientLight = _valueVar.GetValue(_colorValue);
					break;

				case Property.FlareFadeSpeed:
					RenderSettings.flareFadeSpeed = _valueVar.GetValue(_floatValue);
					break;

				case Property.FlareStrength:
					RenderSettings.flareStrength = _valueVar.GetValue(_floatValue);
					break;

				case Property.Fog:
					RenderSettings.fog = _valueVar.GetValue(_toggleValue);
					break;

				case Property.FogColor:
					RenderSettings.fogColor = _valueVar.GetValue(_colorValue);
					break;

				case Property.FogDensity:
					RenderSettings.fogDensity = _valueVar.GetValue(_floatValue);
					break;

				case Property.FogEndDistance:
					RenderSettings.fogEndDistance = _valueVar.GetValue(_floatValue);
					break;

				case Property.FogMode:
					// The result of GetValue is cast back to FogMode before it is assigned.
					RenderSettings.fogMode = (FogMode)_valueVar.GetValue(_fogModeValue);
					break;

				case Property.FogStartDistance:
					RenderSettings.fogStartDistance = _valueVar.GetValue(_floatValue);
					break;

				case Property.HaloStrength:
					RenderSettings.haloStrength = _valueVar.GetValue(_floatValue);
					break;

				case Property.Skybox:
					// The as cast yields null when the resolved object is not a Material, and that
					// null is what gets assigned.
					RenderSettings.skybox = _valueVar.GetValue(_materialValue) as Material;
					break;
			}
		}
		#endregion
	}

	#endregion
}
