/*
 * Reads a property of a texture, where the texture's concrete type picks which serialized property
 * enum applies. OnExecute resolves the texture from _sourceVar with _source as fallback, then
 * tests it as Texture2D, Texture3D and RenderTexture in turn. The matching branch switches on its
 * own enum, writes one value to the inherited _output and returns. Members shared by all textures
 * are read through the base Texture reference, and type-specific ones through the cast variable.
 */
using UnityEngine;

namespace GameFlow
{
	[AddComponentMenu("")]
	[Help("en", "Gets a property of the specified Texture.")]
	[Help("es", "Lee una propiedad de la Textura especificada.")]
	public sealed class GetTextureProperty : Function
	{
		/// <summary>
		/// The first six members match across the texture enums in name and order, with
		/// type-specific members after them. All are serialized by integer value, so new members
		/// belong at the end.
		/// </summary>
		public enum Texture2DProperty
		{
			AnisoLevel,
			FilterMode,
			Height,
			MipMapBias,
			Width,
			WrapMode,
			Format,
			MipMapCount,
		}
		public enum Texture3DProperty
		{
			AnisoLevel,
			FilterMode,
			Height,
			MipMapBias,
			Width,
			WrapMode,
			Depth,
			Format,
		}
		public enum RenderTextureProperty
		{
			AnisoLevel,
			FilterMode,
			Height,
			MipMapBias,
			Width,
			WrapMode,
			Antialiasing,
			Depth,
			EnableRandomWrite,
			Format,
			GenerateMips,
			SRGB,
			UseMipMap,
			VolumeDepth,
		}
		public enum TextureProperty
		{
			AnisoLevel,
			FilterMode,
			Height,
			MipMapBias,
			Width,
			WrapMode,
		}
		[SerializeField]
		private Texture					_source;
		[SerializeField]
		private Variable				_sourceVar;
		[SerializeField]
		private TextureProperty			_textureProperty;
		/// <summary>
		/// Each concrete type keeps its own selection, so a Texture2D source and a RenderTexture
		/// source can have different properties chosen without overwriting one another.
		/// </summary>
		[SerializeField]
		private Texture2DProperty		_texture2dProperty;
		[SerializeField]
		private Texture3DProperty		_texture3dProperty;
		[SerializeField]
		private RenderTextureProperty	_renderProperty;
		protected override void OnExecute()
		{
			// The variable wins, and any value that is not a Texture resolves to null; the direct
			// reference is used when no variable is set.
			Texture	texture	= _sourceVar.GetValue(_source) as Texture;
			// With no usable texture, execution ends here and _output keeps its previous value.
			if (texture == null)
			{
				return;
			}
			// Texture2D, Texture3D and RenderTexture are sibling subclasses of Texture, so at most
			// one of these casts succeeds and the test order does not affect the result.
			Texture2D	t2d	= texture as Texture2D;
			if (t2d != null)
			{
				switch (_texture2dProperty)
				{
					case Texture2DProperty.AnisoLevel	:
					{
						_output.SetValue(texture.anisoLevel);
						break;
					}
					case Texture2DProperty.FilterMode	:
					{
						_output.SetValue(texture.filterMode);
						break;
					}
					case Texture2DProperty.Height		:
					{
						_output.SetValue(texture.height);
						break;
					}
					case Texture2DProperty.MipMapBias	:
					{
						_output.SetValue(texture.mipMapBias);
						break;
					}
					case Texture2DProperty.Width		:
					{
						_output.SetValue(texture.width);
						break;
					}
					case Texture2DProperty.WrapMode		:
					{
						_output.SetValue(texture.wrapMode);
						break;
					}
					case Texture2DProperty.Format		:
					{
						_output.SetValue(t2d.format);
						break;
					}
					case Texture2DProperty.MipMapCount	:
					{
						_output.SetValue(t2d.mipmapCount);
						break;
					}
				}
				// Returning after the matching switch skips the remaining casts, which could not
				// succeed anyway.
				return;
			}
			Texture3D	t3d	= texture as Texture3D;
			if (t3d != null)
			{
				switch (_texture3dProperty)
				{
					case Texture3DProperty.AnisoLevel	:
					{
						_output.SetValue(texture.anisoLevel);
						break;
					}
					case Texture3DProperty.FilterMode	:
					{
						_output.SetValue(texture.filterMode);
						break;
					}
					case Texture3DProperty.Height		:
					{
						_output.SetValue(texture.height);
						break;
					}
					case Texture3DProperty.MipMapBias	:
					{
						_output.SetValue(texture.mipMapBias);
						break;
					}
					case Texture3DProperty.Width		:
					{
						_output.SetValue(texture.width);
						break;
					}
					case Texture3DProperty.WrapMode		:
					{
						_output.SetValue(texture.wrapMode);
						break;
					}
					case Texture3DProperty.Depth		:
					{
						// Depth here is the volume's slice count, whereas the RenderTexture Depth
						// case reads the depth buffer's bit count, such as 0, 16 or 24.
						_output.SetValue(t3d.depth);
						break;
					}
					case Texture3DProperty.Format		:
					{
						_output.SetValue(t3d.format);
						break;
					}
				}
				return;
			}
			RenderTexture	rt	= texture as RenderTexture;
			if (rt != null)
			{
				switch (_renderProperty)
				{
					case RenderTextureProperty.AnisoLevel	:
					{
						_output.SetValue(texture.anisoLevel);
						break;
					}
					case RenderTextureProperty.FilterMode	:
					{
						_output.SetValue(texture.filterMode);
						break;
					}
					case RenderTextureProperty.Height		:
					{
						_output.SetValue(texture.height);
						break;
					}
					case RenderTextureProperty.MipMapBias	:
					{
						_output.SetValue(texture.mipMapBias);
						break;
					}
					case RenderTextureProperty.Width		:
					{
						_output.SetValue(texture.width);
						break;
					}
					case RenderTextureProperty.WrapMode		:
					{
						_output.SetValue(texture.wrapMode);
						break;
					}
					case RenderTextureProperty.Antialiasing	:
					{
						// Antialiasing is the sample count per pixel, such as 1 when multisampling
						// is off or 4 for four samples.
						_output.SetValue(rt.antiAliasing);
						break;
					}
					case RenderTextureProperty.Depth		:
					{
						_output.SetValue(rt.depth);
						break;
					}
					case RenderTextureProperty.EnableRandomWrite:
					{
						_output.SetValue(rt.enableRandomWrite);
						break;
					}
					case RenderTextureProperty.Format		:
					{
						_output.SetValue(rt.format);
						break;
					}
					case RenderTextureProperty.GenerateMips	:
					{
						// GenerateMips maps to autoGenerateMips, which has a different name in the
						// texture API.
						_output.SetValue(rt.autoGenerateMips);
						break;
					}
					case RenderTextureProperty.SRGB			:
					{
						_output.SetValue(rt.sRGB);
						break;
					}
					case RenderTextureProperty.UseMipMap	:
					{
						_output.SetValue(rt.useMipMap);
						break;
					}
					case RenderTextureProperty.VolumeDepth	:
					{
						// VolumeDepth gives the slice count for volume and array render textures.
						_output.SetValue(rt.volumeDepth);
						break;
					}
				}
				return;
			}
		}
	}
}
