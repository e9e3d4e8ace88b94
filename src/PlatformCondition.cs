/*
 * Compares the running platform, or its platform type, with a chosen value. The Comparison decides
 * which pair is used: Is and IsNot check Platform.current against a RuntimePlatform, and TypeIs
 * and TypeIsNot check Platform.type against a PlatformType.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Evaluates the platform the application is running on.")]
	[Help("es", "Evalúa la plataforma sobre la que se está ejecutando la aplicación.")]
	[AddComponentMenu("")]
	public sealed class PlatformCondition: Condition
	{
		//------------------------------------------------
		//		[ENUM]
		//------------------------------------------------

		#region Enum

		public enum Comparison
		{
			Is,
			IsNot,
			TypeIs,
			TypeIsNot
		}
		
		#endregion

		//------------------------------------------------
		//		[SERIALIZED MEMBERS]
		//------------------------------------------------
		
		#region Serialized members
		
		[SerializeField] Comparison _comparison;
		/// <summary>
		/// Read only by Is and IsNot.
		/// </summary>
		[SerializeField] RuntimePlatform _platform;
		[SerializeField] Variable _platformVar;
		/// <summary>
		/// Read only by TypeIs and TypeIsNot.
		/// </summary>
		[SerializeField] PlatformType _type;
		[SerializeField] Variable _typeVar;

		#endregion

		//------------------------------------------------
		//		[OVERRIDES]
		//------------------------------------------------
		
		#region Overrides
		
		/// <summary>
		/// Evaluate this instance.
		/// </summary>
		protected override bool OnEvaluate()
		{
			switch(_comparison)
			{
				// The value fetched through _platformVar is cast back to RuntimePlatform before
				// the comparison.
				case Comparison.Is: return Platform.current == (RuntimePlatform)_platformVar.GetValue(_platform);
				case Comparison.IsNot: return Platform.current != (RuntimePlatform)_platformVar.GetValue(_platform);
				// The value fetched through _typeVar is cast back to PlatformType before the
				// comparison.
				case Comparison.TypeIs: return Platform.type == (PlatformType)_typeVar.GetValue(_type);
				case Comparison.TypeIsNot: return Platform.type != (PlatformType)_typeVar.GetValue(_type);
				default: return false;
			}
		}

		#endregion
	}
}
