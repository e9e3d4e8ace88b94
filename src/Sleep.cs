/*
 * Puts a 3D or 2D rigidbody to sleep and chooses how to find it from the action's version label.
 * Labels older than 0.9.4b take the legacy path, which uses the Rigidbody field directly and
 * otherwise resolves one from _targetVar. Newer labels resolve from _targetVar with _targetObject,
 * trying Rigidbody first and Rigidbody2D only when no Rigidbody is found.
 */
using UnityEngine;
using System;

namespace GameFlow
{
	[AddComponentMenu("")]
	[Help("en","Puts to sleep the specified object.")]
	[Help("es","Pone en reposo el objeto especificado.")]
	public sealed class Sleep: Action
	{
		[SerializeField] private Rigidbody _target;
		[SerializeField] private GameObject _targetObject;
		[SerializeField] private Variable _targetVar;

		public Sleep()
		{
		}

		// Keep for backward comptamility
		private void ExecutePre0_9_4()
		{
			Rigidbody rb0 = _target;
			if (rb0 == null) {
				rb0 = _targetVar.GetComponent<Rigidbody>(_target);
			}
			Execute(rb0);
		}

		protected override void OnExecute()
		{
			int versionNumber = VersionUtils.VersionStringToInt(GetVersionLabel());
			if (versionNumber < VersionUtils.VersionStringToInt("0.9.4b")) {
				ExecutePre0_9_4();
				return;
			}
			Rigidbody rb = _targetVar.GetComponent<Rigidbody>(_targetObject);
			if (rb != null) {
				Execute(rb);
			} else {
				Rigidbody2D rb2d = _targetVar.GetComponent<Rigidbody2D>(_targetObject);
				if (rb2d != null) {
					Execute(rb2d);
				}
			}
		}

		/// <summary>
		/// SleepList also calls this for each of its items, and a null body is ignored.
		/// </summary>
		public static void Execute(Rigidbody rb)
		{
			if (rb != null) {
				rb.Sleep();
			}
		}

		public static void Execute(Rigidbody2D rb)
		{
			if (rb != null) {
				rb.Sleep();
			}
		}

		protected override void OnDelegate()
		{
			Skip();
		}
	}
}
