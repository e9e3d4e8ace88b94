using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Gets a property of a Light component.
	/// </summary>
	// English /////////////////////////////////////////////////////////////
	[Help("en", "Gets a property of the specified Light component.")]
	// Spanish /////////////////////////////////////////////////////////////

	[Help("es", "Lee una propiedad del componente Light especificado.")]
	[AddComponentMenu("")]
	public sealed class GetLightProperty : Function
	{
		/// <summary>
		/// Saved blocks store the member's number. IsBaked must stay first even though it only
		/// logs, or every later choice shifts by one.
		/// </summary>
		public enum Property
		{
			IsBaked,
			AreaSize,
			BounceIntensity,
			Color,
			CommandBufferCount,
			Cookie,
			CookieSize,
			CullingMask,
			Flare,
			Intensity,
			Range,
			RenderMode,
			ShadowBias,
			ShadowNormalBias,
			Shadows,
			ShadowStrength,
			SpotAngle,
			Type
		}

		[SerializeField] private Light _source;
		[SerializeField] private Variable _sourceVar;
		/// <summary>
		/// New blocks start on Range.
		/// </summary>
		[SerializeField] private Property _property = Property.Range;

		protected override void OnReset()
		{
			_source = gameObject.GetComponent<Light>();
		}

		protected override void OnExecute()
		{
			Light light = _sourceVar.GetComponent<Light>(_source);
			// With no Light found, nothing is written.
			if(light == null)
			{
				return;
			}

			switch(_property)
			{
				// This only logs a warning, and the output is left unchanged.
				case Property.IsBaked:
					Log.Warning("Property 'Is Baked' is obsolete. (Get Light Property)", gameObject);
					break;

				case Property.AreaSize:
#if UNITY_EDITOR
					_output.SetValue(light.areaSize);
#endif
					break;

				case Property.BounceIntensity:
					_output.SetValue(light.bounceIntensity);
					break;

				case Property.Color:
					_output.SetValue(light.color);
					break;

				case Property.CommandBufferCount:
					_output.SetValue(light.commandBufferCount);
					break;

				case Property.Cookie:
					_output.SetValue(light.cookie);
					break;

				case Property.CookieSize:
					_output.SetValue(light.cookieSize);
					break;

				case Property.CullingMask:
					// The culling mask is a bit field: bit n set means layer n is lit by this
					// light.
					_output.SetValue(light.cullingMask);
					break;

				case Property.Flare:
					_output.SetValue(light.flare);
					break;

				case Property.Intensity:
					_output.SetValue(light.intensity);
					break;

				case Property.Range:
					_output.SetValue(light.range);
					break;

				case Property.RenderMode:
					_output.SetValue(light.renderMode);
					break;

				case Property.ShadowBias:
					_output.SetValue(light.shadowBias);
					break;

				case Property.ShadowNormalBias:
					_output.SetValue(light.shadowNormalBias);
					break;

				case Property.Shadows:
					_output.SetValue(light.shadows);
					break;

				case Property.ShadowStrength:
					_output.SetValue(light.shadowStrength);
					break;

				case Property.SpotAngle:
					_output.SetValue(light.spotAngle);
					break;

				case Property.Type:
					_output.SetValue(light.type);
					break;
			}
		}
	}
}
