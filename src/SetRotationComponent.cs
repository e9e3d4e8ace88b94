/*
 * Changes a single Euler-angle axis of a Transform. With relative false, it overwrites that axis
 * in the world eulerAngles. With relative true, it rotates by value times multiplier about that
 * axis in the given space. OnExecute resolves component and value through their variables and
 * passes the target, space, relative and multiplier it inherits to the static Execute. Execute
 * does nothing for a null Transform.
 */
using UnityEngine;
using System;
using Object = UnityEngine.Object;

namespace GameFlow
{
	#region Action class

	/// <summary>Acción que modifica el valor de una componente de la rotación del Transform especificado.</summary>
	[Help("en", "Sets the value of a component of the rotation of the specified Transform.")]
	[Help("es", "Modifica el valor de una componente de la rotación del Transform especificado.")]
	[AddComponentMenu("")]
	public sealed class SetRotationComponent: TransformAction
	{
		#region Public variables
		/// <summary>Componente de la rotación a modificar.</summary>
		[SerializeField] private Vector3Component _component;

		/// <summary>Nuevo valor para la componente especificada.</summary>
		[SerializeField] private float _value = 1.0f;
		#endregion
		#region External variables
		[SerializeField] private Variable _componentVar;
		[SerializeField] private Variable _valueVar;
		#endregion

		#region Public properties
		/// <summary>
		/// The enum goes through GetValue and is cast back to Vector3Component.
		/// </summary>
		public Vector3Component component { get { return (Vector3Component)_componentVar.GetValue(_component); } }
		public float value { get { return _valueVar.GetValue(_value); } }
		#endregion

		#region Action implementation
		protected override void OnExecute()
		{
			Execute(target, space, component, value, relative, multiplier);
		}
		#endregion

		#region Public static methods
		public static void Execute(Transform t, Space space, Vector3Component component, float value, bool relative, float multiplier)
		{
			if (t == null) return;
			
			// This branch ignores space and multiplier. For example, eulerAngles (10,20,30) with
			// component Y and value 90 become (10,90,30).
			if (!relative)
			{
				// Rotation
				Vector3 rotation = t.eulerAngles;
				
				switch (component)
				{
					case Vector3Component.X:
						rotation.x = value;
						break;
					
					case Vector3Component.Y:
						rotation.y = value;
						break;
					
					case Vector3Component.Z:
						rotation.z = value;
						break;
				}
				
				t.eulerAngles = rotation;
			}
			else
			{
				// For example, component X with value 15 and multiplier 2 calls Rotate((30,0,0),
				// space). A component outside X, Y or Z matches no case and leaves the Transform
				// unrotated.
				switch (component)
				{
					case Vector3Component.X:
						t.Rotate(new Vector3(value * multiplier, 0.0f, 0.0f), space);
						break;
					
					case Vector3Component.Y:
						t.Rotate(new Vector3(0.0f, value * multiplier, 0.0f), space);
						break;
					
					case Vector3Component.Z:
						t.Rotate(new Vector3(0.0f, 0.0f, value * multiplier), space);
						break;
				}
			}
		}
		#endregion
	}

	#endregion
}
