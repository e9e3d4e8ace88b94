/*
 * Reads one chosen property of a LensFlare component and writes it to the output. If no LensFlare
 * resolves, the method returns early and the output keeps its previous value.
 */
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Gets a property of a LensFlare component.
	/// </summary>
	// English /////////////////////////////////////////////////////////////
	[Help("en", "Gets a property of the specified LensFlare component.")]
	// Spanish /////////////////////////////////////////////////////////////

	[Help("es", "Lee una propiedad del componente LensFlare especificado.")]
	[AddComponentMenu("")]
	public sealed class GetLensFlareProperty : Function
	{
		/// <summary>
		/// Unity saves the selected member by its number, so inserting or reordering members
		/// changes which property existing blocks read.
		/// </summary>
		public enum Property
		{
			Brightness,
			Color,
			FadeSpeed,
			Flare
		}

		[SerializeField] private LensFlare _source;
		[SerializeField] private Variable _sourceVar;
		[SerializeField] private Property _property;

		protected override void OnReset()
		{
			// Defaults the source to a LensFlare on this same GameObject, or to null if it has
			// none.
			_source = gameObject.GetComponent<LensFlare>();
		}

		protected override void OnExecute()
		{
			LensFlare flare = _sourceVar.GetComponent<LensFlare>(_source);
			if(flare == null)
			{
				return;
			}

			switch(_property)
			{
				case Property.Brightness:
					_output.SetValue(flare.brightness);
					break;

				case Property.Color:
					_output.SetValue(flare.color);
					break;

				case Property.FadeSpeed:
					_output.SetValue(flare.fadeSpeed);
					break;

				case Property.Flare:
					_output.SetValue(flare.flare);
					break;
			}
		}
	}
}
