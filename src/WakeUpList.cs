/*
 * An action that walks an object-typed List and wakes each entry that is a Rigidbody or a
 * Rigidbody2D.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Wakes up all objects (2D or 3D) in the specified List.")]
	[Help("es", "Despierta los objetos (sean 2D o 3D) de la List especificada.")]
	[AddComponentMenu("")]
	public sealed class WakeUpList : ListAction
	{
		protected override void OnExecute()
		{
			var l = GetList();
			// A null list or one of any other data type does nothing.
			if (l != null && l.dataType == DataType.Object)
			{
				for (int i = 0; i < l.Count; i++)
				{
					// Each entry is tried as a Rigidbody first, then as a Rigidbody2D; entries
					// that are neither are skipped without error.
					var rb = l.GetObjectAt(i) as Rigidbody;
					if (rb != null)
					{
						WakeUp.Execute(rb);
					}
					else
					{
						var rb2d = l.GetObjectAt(i) as Rigidbody2D;
						if (rb2d != null)
						{
							WakeUp2D.Execute(rb2d);
						}
					}
				}
			}
		}

		protected override void OnDelegate()
		{
			Skip();
		}
	}
}
