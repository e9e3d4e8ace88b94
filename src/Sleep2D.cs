using UnityEngine;
using System;

namespace GameFlow
{
	[AddComponentMenu("")]
	[Help("en","Puts to sleep the specified 2D object.")]
	[Help("es","Pone en reposo el objeto 2D especificado.")]
	public sealed class Sleep2D: Action
	{
		[SerializeField] private Rigidbody2D _target;
		[SerializeField] private Variable _targetVar;

		public Sleep2D()
		{
		}

		/// <summary>
		/// The variable takes priority; a directly assigned body is used when no variable is
		/// set.
		/// </summary>
		protected override void OnExecute()
		{
			Rigidbody2D rb = _targetVar.GetComponent<Rigidbody2D>(_target);
			Execute(rb);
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
