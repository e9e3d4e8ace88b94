using UnityEngine;

namespace GameFlow
{
	[Help("en", "Wakes up the specified Rigidbody2D component.")]
	[Help("es", "Despierta al componente Rigidbody2D especificado.")]
	[AddComponentMenu("")]
	public sealed class WakeUp2D : Action
	{
		/// <summary>
		/// The Variable wins whenever it is set. The serialized field is used only when no
		/// Variable is set.
		/// </summary>
		[SerializeField] Rigidbody2D _target;
		[SerializeField] Variable _targetVar;

		protected override void OnExecute()
		{
			var rb2d = _targetVar.GetComponent<Rigidbody2D>(_target);

			Execute(rb2d);
		}

		public static void Execute(Rigidbody2D rb)
		{
			if (rb != null)
			{
				rb.WakeUp();
			}
		}

		protected override void OnDelegate()
		{
			Skip();
		}
	}
}
