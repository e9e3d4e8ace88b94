/*
 * Puts to sleep every rigidbody stored in an Object-typed List, 3D or 2D, by handing each one to
 * Sleep.Execute or Sleep2D.Execute.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GameFlow
{
	[AddComponentMenu("")]
	[Help("en","Puts to sleep all objects (2D or 3D) in the specified List.")]
	[Help("es","Pone en reposo todos los objetos (sean 2D o 3D) de la List especificada.")]
	public sealed class SleepList: ListAction
	{
		public SleepList()
		{
		}

		protected override void OnExecute()
		{
			List list = GetList();
			if (list != null && list.dataType == DataType.Object) {
				for (int i = 0; i < list.Count; i++) {
					// Each item is tried as a Rigidbody, then as a Rigidbody2D, and anything else
					// is skipped, as are lists whose data type is not Object.
					Rigidbody rb = list.GetObjectAt(i) as Rigidbody;
					if (rb != null) {
						Sleep.Execute(rb);
					} else {
						Rigidbody2D rb2 = list.GetObjectAt(i) as Rigidbody2D;
						if (rb2 != null) {
							Sleep2D.Execute(rb2);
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
