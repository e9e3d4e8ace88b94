/*
 * Turns linear progress into eased progress. EaseDelta clamps t, picks a curve by EasingType and
 * returns the eased fraction. Each Ease overload moves from its start value toward its end value
 * by that fraction. The In and InOut forms of the elastic and bounce curves reuse the Out helpers
 * by mirroring them, and Color is eased through the Vector4 overload.
 */
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Easing helpers: t is the progress from 0 to 1.
	/// </summary>
	public static class MathUtils
	{
		/// <summary>
		/// Eased progress at t: 0 at the start and 1 at the end (elastic curves overshoot between).
		/// </summary>
		public static float EaseDelta(float t, EasingType type, AnimationCurve curve = null)
		{
			// Any t outside 0..1 gives the same result as 0 or 1.
			t = Mathf.Clamp01(t);
			switch (type)
			{
				case EasingType.QuadIn: return t * t;
				case EasingType.QuadOut: return 1 - (1 - t) * (1 - t);
				// The two halves meet at 0.5: t=0.25 gives 0.125 and t=0.75 gives 0.875.
				case EasingType.QuadInOut: return t < 0.5f ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t);
				case EasingType.CubicIn: return t * t * t;
				case EasingType.CubicOut: return 1 - Cube(1 - t);
				case EasingType.CubicInOut: return t < 0.5f ? 4 * t * t * t : 1 - 4 * Cube(1 - t);
				case EasingType.SineIn: return 1 - Mathf.Cos(t * Mathf.PI / 2);
				case EasingType.SineOut: return Mathf.Sin(t * Mathf.PI / 2);
				case EasingType.SineInOut: return (1 - Mathf.Cos(t * Mathf.PI)) / 2;
				// Both Expo ends are pinned because the formulas alone give 2^-10 at t=0 and
				// 1-2^-10 at t=1.
				case EasingType.ExpoIn: return t == 0 ? 0 : Mathf.Pow(2, 10 * (t - 1));
				case EasingType.ExpoOut: return t == 1 ? 1 : 1 - Mathf.Pow(2, -10 * t);
				case EasingType.ExpoInOut:
					if (t == 0 || t == 1) return t;
					return t < 0.5f ? Mathf.Pow(2, 20 * t - 10) / 2 : 1 - Mathf.Pow(2, 10 - 20 * t) / 2;
				// The In and InOut forms mirror the Out curve, so In(t) = 1 - Out(1-t).
				case EasingType.ElasticIn: return 1 - ElasticOut(1 - t);
				case EasingType.ElasticOut: return ElasticOut(t);
				case EasingType.ElasticInOut: return t < 0.5f ? (1 - ElasticOut(1 - 2 * t)) / 2 : (1 + ElasticOut(2 * t - 1)) / 2;
				case EasingType.BounceIn: return 1 - BounceOut(1 - t);
				case EasingType.BounceOut: return BounceOut(t);
				case EasingType.BounceInOut: return t < 0.5f ? (1 - BounceOut(1 - 2 * t)) / 2 : (1 + BounceOut(2 * t - 1)) / 2;
				// A missing curve falls back to linear progress.
				case EasingType.Custom: return curve != null ? curve.Evaluate(t) : t;
				default: return t;
			}
		}

		public static float Ease(float from, float to, float t, EasingType type, AnimationCurve curve = null)
		{
			// Example: QuadIn from 10 to 20 at t=0.5 gives 10 + 10*0.25 = 12.5.
			return from + (to - from) * EaseDelta(t, type, curve);
		}

		public static Vector2 Ease(Vector2 from, Vector2 to, float t, EasingType type, AnimationCurve curve = null)
		{
			return from + (to - from) * EaseDelta(t, type, curve);
		}

		public static Vector3 Ease(Vector3 from, Vector3 to, float t, EasingType type, AnimationCurve curve = null)
		{
			return from + (to - from) * EaseDelta(t, type, curve);
		}

		public static Vector4 Ease(Vector4 from, Vector4 to, float t, EasingType type, AnimationCurve curve = null)
		{
			return from + (to - from) * EaseDelta(t, type, curve);
		}

		public static Color Ease(Color from, Color to, float t, EasingType type, AnimationCurve curve = null)
		{
			// The Color's r, g, b, a become x, y, z, w, and the result converts back to a Color.
			return Ease((Vector4)from, (Vector4)to, t, type, curve);
		}

		private static float Cube(float x)
		{
			return x * x * x;
		}

		private static float ElasticOut(float t)
		{
			// The ends are pinned because at t=1 the formula gives about 1.0005.
			if (t == 0 || t == 1) return t;
			return Mathf.Pow(2, -10 * t) * Mathf.Sin((t * 10 - 0.75f) * (2 * Mathf.PI / 3)) + 1;
		}

		private static float BounceOut(float t)
		{
			const float n = 7.5625f, d = 2.75f;
			// Four parabolic arcs split at 1/d, 2/d and 2.5/d. The first rises from 0 to 1 at
			// t=1/d, and at t=1 the last gives 0.984375 + 0.015625 = 1.
			if (t < 1 / d) return n * t * t;
			if (t < 2 / d) { t -= 1.5f / d; return n * t * t + 0.75f; }
			if (t < 2.5f / d) { t -= 2.25f / d; return n * t * t + 0.9375f; }
			t -= 2.625f / d;
			return n * t * t + 0.984375f;
		}
	}
}
