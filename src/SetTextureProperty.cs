/*
 * Sets one property of a Texture, choosing which property selector to read from the texture's
 * runtime type. The resolved target is tested as Texture2D, Texture3D and RenderTexture in that
 * order. Only the first match applies its own selector and returns, so the other selectors are
 * ignored for that texture. Texture subclasses outside these three, such as Cubemap, pass through
 * unchanged.
 */
using UnityEngine;
using System;

namespace GameFlow
{
	[AddComponentMenu("")]
	[Help("en", "Sets a property of the specified Texture.")]
	[Help("es", "Modifica una propiedad de la Textura especificada.")]
	public sealed class SetTextureProperty : Action
	{
		/// <summary>
		/// The four base entries have the same integer values in all four enums: AnisoLevel 0,
		/// FilterMode 1, MipMapBias 2 and WrapMode 3. A stored number therefore names the same base
		/// property whichever selector holds it.
		/// </summary>
		public enum TextureProperty : int {
			AnisoLevel,
			FilterMode,
			MipMapBias,
			WrapMode
		}

		public enum Texture2DProperty : int {
			AnisoLevel = (int)TextureProperty.AnisoLevel,
			FilterMode = (int)TextureProperty.FilterMode,
			MipMapBias = (int)TextureProperty.MipMapBias,
			WrapMode = (int)TextureProperty.WrapMode,
		}

		public enum Texture3DProperty : int {
			AnisoLevel = (int)TextureProperty.AnisoLevel,
			FilterMode = (int)TextureProperty.FilterMode,
			MipMapBias = (int)TextureProperty.MipMapBias,
			WrapMode = (int)TextureProperty.WrapMode,
		}

		public enum RenderTextureProperty : int {
			AnisoLevel = (int)TextureProperty.AnisoLevel,
			FilterMode = (int)TextureProperty.FilterMode,
			MipMapBias = (int)TextureProperty.MipMapBias,
			WrapMode = (int)TextureProperty.WrapMode,

			/// <summary>
			/// Numbering continues after WrapMode = 3, so Antialiasing is 4 and VolumeDepth is 10.
			/// </summary>
			Antialiasing,
			Depth,
			EnableRandomWrite,
			Format,
			GenerateMips,
			UseMipMap,
			VolumeDepth,
		};

		[SerializeField] Texture _target;
		[SerializeField] Variable _targetVar;
		[SerializeField] TextureProperty _textureProperty;
		[SerializeField] Texture2DProperty _texture2dProperty;
		[SerializeField] Texture3DProperty _texture3dProperty;
		[SerializeField] RenderTextureProperty _renderProperty;
		/// <summary>
		/// Value fields are shared across properties. _intValue feeds AnisoLevel, Antialiasing,
		/// Depth and VolumeDepth, and _boolValue feeds all three RenderTexture toggles.
		/// </summary>
		[SerializeField] bool _boolValue;
		[SerializeField] int _intValue;
		[SerializeField] float _floatValue;
		[SerializeField] FilterMode _filterModeValue;
		[SerializeField] RenderTextureFormat _formatValue;
		[SerializeField] TextureWrapMode _wrapModeValue;
		[SerializeField] Variable _valueVar;

		protected override void OnExecute()
		{
			// The variable's value is preferred, and anything that is not a Texture resolves to
			// null; the direct reference is used when no variable is set.
			Texture t = _targetVar.GetValue(_target) as Texture;
			if(t == null) {
				return;
			}

			// Texture2D
			Texture2D t2d = t as Texture2D;
			if(t2d != null) {
				switch(_texture2dProperty) {
				// Base properties are set through t, which refers to the same object as t2d, so no
				// Texture2D-specific member is needed here.
				case Texture2DProperty.AnisoLevel: t.anisoLevel = _valueVar.GetValue(_intValue); break;
				case Texture2DProperty.FilterMode: t.filterMode = (FilterMode)_valueVar.GetValue(_filterModeValue); break;
				case Texture2DProperty.MipMapBias: t.mipMapBias = _valueVar.GetValue(_floatValue); break;
				case Texture2DProperty.WrapMode: t.wrapMode = (TextureWrapMode)_valueVar.GetValue(_wrapModeValue); break;
				}
				return;
			}

			// Texture3D
			Texture3D t3d = t as Texture3D;
			if(t3d != null) {
				switch(_texture3dProperty) {
				// Same four base properties as the Texture2D branch, but chosen by
				// _texture3dProperty.
				case Texture3DProperty.AnisoLevel: t.anisoLevel = _valueVar.GetValue(_intValue); break;
				case Texture3DProperty.FilterMode: t.filterMode = (FilterMode)_valueVar.GetValue(_filterModeValue); break;
				case Texture3DProperty.MipMapBias: t.mipMapBias = _valueVar.GetValue(_floatValue); break;
				case Texture3DProperty.WrapMode: t.wrapMode = (TextureWrapMode)_valueVar.GetValue(_wrapModeValue); break;
				}
				return;
			}

			// RenderTexture
			RenderTexture rt = t as RenderTexture;
			if(rt != null) {
				switch(_renderProperty) {
				// The first four cases go through the base Texture reference; the rest use rt for
				// members only RenderTexture has.
				case RenderTextureProperty.AnisoLevel: t.anisoLevel = _valueVar.GetValue(_intValue); break;
				case RenderTextureProperty.FilterMode: t.filterMode = (FilterMode)_valueVar.GetValue(_filterModeValue); break;
				case RenderTextureProperty.MipMapBias: t.mipMapBias = _valueVar.GetValue(_floatValue); break;
				case RenderTextureProperty.WrapMode: t.wrapMode = (TextureWrapMode)_valueVar.GetValue(_wrapModeValue); break;
				case RenderTextureProperty.Antialiasing: rt.antiAliasing = _valueVar.GetValue(_intValue); break;
				case RenderTextureProperty.Depth: rt.depth = _valueVar.GetValue(_intValue); break;
				case RenderTextureProperty.EnableRandomWrite: rt.enableRandomWrite = _valueVar.GetValue(_boolValue); break;
				case RenderTextureProperty.Format: rt.format = (RenderTextureFormat)_valueVar.GetValue(_formatValue); break;
				// GenerateMips maps to autoGenerateMips, while UseMipMap maps to useMipMap; both
				// read _boolValue.
				case RenderTextureProperty.GenerateMips: rt.autoGenerateMips = _valueVar.GetValue(_boolValue); break;
				case RenderTextureProperty.UseMipMap: rt.useMipMap = _valueVar.GetValue(_boolValue); break;
				case RenderTextureProperty.VolumeDepth: rt.volumeDepth = _valueVar.GetValue(_intValue); break;
				}
				return;
			}
		}
	}
}
