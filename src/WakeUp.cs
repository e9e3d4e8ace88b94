/*
 * An action that wakes a physics body. Actions whose version label is older than "0.9.4b" use the
 * Rigidbody-only path; newer ones look up a Rigidbody and then a Rigidbody2D through the same
 * Variable.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Wakes up the specified Rigidbody component.")]
	[Help("es", "Despierta al componente Rigidbody especificado.")]
	[AddComponentMenu("")]
	public sealed class WakeUp : Action
	{
		/// <summary>
		/// Read only by the pre-0.9.4 path.
		/// </summary>
		[SerializeField] Rigidbody _target;
		/// <summary>
		/// Read by the current path as the fallback object for both the 3D and 2D lookups.
		/// </summary>
		[SerializeField] GameObject _targetObject;
		[SerializeField] Variable _targetVar;

		private void ExecutePre0_9_4()
		{
			var rb = _target;
			
			// The serialized Rigidbody is used directly when set; the Variable lookup runs only
			// when it is null.
			if (rb == null)
			{
				rb = _targetVar.GetComponent<Rigidbody>(_target);
			}
			
			Execute(rb);
		}

		protected override void OnExecute()
		{
			// Version labels are compared as integers from VersionUtils.VersionStringToInt.
			if (VersionUtils.VersionStringToInt(GetVersionLabel())
				< VersionUtils.VersionStringToInt("0.9.4b"))
			{
				ExecutePre0_9_4();
				return;
			}

			// The 3D body is tried first, so a Rigidbody2D is woken only when no Rigidbody is
			// found.
			var rb = _targetVar.GetComponent<Rigidbody>(_targetObject);
			if (rb != null)
			{
				Execute(rb);
				return;
			}

			var rb2d = _targetVar.GetComponent<Rigidbody2D>(_targetObject);
			if (rb2d != null)
			{
				Execute(rb2d);
				return;
			}
		}

		/// <summary>
		/// Null-safe, so callers such as WakeUpList can pass a lookup result without checking it.
		/// </summary>
		public static void Execute(Rigidbody rb)
		{
			if (rb != null)
			{
				rb.WakeUp();
			}
		}

		public static void Execute(Rigidbody2D rb2d)
		{
			if (rb2d != null)
			{
				rb2d.WakeUp();
			}
		}

		protected override void OnDelegate()
		{
			Skip();
		}
	}
}
