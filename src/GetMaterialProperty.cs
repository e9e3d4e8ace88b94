/*
 * Reads one property of a Material, either a built-in one or a named shader property, and writes
 * it to the output. Named reads first resolve the name from the texture-name or property-name
 * field, through its bound variable. They then check that the material has that property. When the
 * material or the named property is missing, the method returns without writing, and the output
 * keeps its previous value.
 */
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Gets a property of a Material.
	/// </summary>
	// English /////////////////////////////////////////////////////////////
	[Help("en", "Gets a property of the specified Material.")]
	// Spanish /////////////////////////////////////////////////////////////

	[Help("es", "Lee una propiedad del Material especificado.")]
	[AddComponentMenu("")]
	public sealed class GetMaterialProperty : Function
	{
		/// <summary>
		/// The selection is saved as the member's number, so reordering or inserting members
		/// changes what existing blocks read.
		/// </summary>
		public enum Property
		{
			Color,
			GlobalIlluminationFlags,
			MainTexture,
			MainTextureOffset,
			MainTextureScale,
			ShaderColor,
			ShaderFloat,
			ShaderInteger,
			ShaderTag,
			ShaderTexture,
			ShaderTextureOffset,
			ShaderTextureScale,
			ShaderVector,
			PassCount,
			RenderQueue,
			Shader
		}

		[SerializeField] private Material _source;
		[SerializeField] private Variable _sourceVar;
		[SerializeField] private Property _property;
		/// <summary>
		/// _textureName serves the three ShaderTexture cases; _propertyName serves the colour,
		/// float, integer, tag and vector cases.
		/// </summary>
		[SerializeField] private string _textureName;
		[SerializeField] private Variable _textureNameVar;
		[SerializeField] private string _propertyName;
		[SerializeField] private Variable _propertyNameVar;

		protected override void OnExecute()
		{
			// The bound variable overrides the directly assigned material.
			Material m = _sourceVar.GetValue(_source) as Material;

			if(m == null)
			{
				return;
			}

			switch(_property)
			{
				case Property.Color:
					_output.SetValue(m.color);
					break;

				case Property.GlobalIlluminationFlags:
					// A flags enum, so several bits can be set at once.
					_output.SetValue(m.globalIlluminationFlags);
					break;

				case Property.MainTexture:
					_output.SetValue(m.mainTexture);
					break;

				case Property.MainTextureOffset:
					_output.SetValue(m.mainTextureOffset);
					break;

				case Property.MainTextureScale:
					_output.SetValue(m.mainTextureScale);
					break;

				case Property.ShaderTexture:
				case Property.ShaderTextureOffset:
				case Property.ShaderTextureScale:
				{
					// The three texture cases share this name lookup, then the inner switch picks
					// the read for the same _property.
					string name = _textureNameVar.GetValue(_textureName);
					if(m.HasProperty(name))
					{
						switch(_property)
						{
							case Property.ShaderTexture:
								_output.SetValue(m.GetTexture(name));
								break;
				
							case Property.ShaderTextureOffset:
								_output.SetValue(m.GetTextureOffset(name));
								break;
				
							case Property.ShaderTextureScale:
								_output.SetValue(m.GetTextureScale(name));
								break;
						}
					}
					break;
				}

				case Property.PassCount:
					// Number of passes in the material's shader.
					_output.SetValue(m.passCount);
					break;

				case Property.RenderQueue:
					_output.SetValue(m.renderQueue);
					break;

				case Property.Shader:
					_output.SetValue(m.shader);
					break;

				case Property.ShaderColor:
				case Property.ShaderFloat:
				case Property.ShaderInteger:
				case Property.ShaderTag:
				case Property.ShaderVector:
				{
					string name = _propertyNameVar.GetValue(_propertyName);
					// A null or empty name stops here, before HasProperty is called.
					if(string.IsNullOrEmpty(name))
					{
						return;
					}

					if(m.HasProperty(name) == false)
					{
						return;
					}

					switch(_property)
					{
						case Property.ShaderColor:
							_output.SetValue(m.GetColor(name));
							break;

						case Property.ShaderFloat:
							_output.SetValue(m.GetFloat(name));
							break;

						case Property.ShaderInteger:
							_output.SetValue(m.GetInt(name));
							break;

						case Property.ShaderTag:
							// Passing true also searches the shader's fallback shaders for the
							// tag.
							_output.SetValue(m.GetTag(name, true));
							break;

						case Property.ShaderVector:
							_output.SetValue(m.GetVector(name));
							break;
					}
					break;
				}
			}
		}
	}
}
