/*
 * Writes one chosen Vector3 member of a ConstantForce (force, relativeForce, relativeTorque or
 * torque), selected by _property. The target comes from _targetVar with _target as the default.
 * The value comes from _valueVar with the matching serialized default. OnReset fills _target from
 * the same GameObject.
 */
using System;
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Sets a property of the specified <c>ConstantForce</c>.
	/// </summary>
	[Help("en", "Sets a property of the specified ConstantForce.")]
	[Help("es", "Modifica una propiedad del componente ConstantForce2D especificado.")]
	[AddComponentMenu("")]
	public sealed class SetConstantForceProperty : Action
	{
		/// <summary>
		/// Selects which ConstantForce member OnExecute writes; each member pairs with one Vector3
		/// default field below.
		/// </summary>
		public enum Property
		{
			Force,
			RelativeForce,
			RelativeTorque,
			Torque,
		}

		[SerializeField]
		private ConstantForce _target = null;

		[SerializeField]
		private Variable _targetVar = null;

		[SerializeField]
		private Property _property = default(Property);

		/// <summary>
		/// Defaults for each member; only the one that matches _property is passed to
		/// _valueVar.GetValue, so the others are ignored on that run.
		/// </summary>
		[SerializeField]
		private Vector3 _forceValue = default(Vector3);

		[SerializeField]
		private Vector3 _relativeForceValue = default(Vector3);

		[SerializeField]
		private Vector3 _relativeTorqueValue = default(Vector3);

		[SerializeField]
		private Vector3 _torqueValue = default(Vector3);

		[SerializeField]
		private Variable _valueVar = null;

		#region Methods

		protected override void OnReset()
		{
			// Finds a ConstantForce on this GameObject, or null when it has none.
			_target = gameObject.GetComponent<ConstantForce>();
		}

		protected override void OnExecute()
		{
			ConstantForce target = _targetVar.GetComponent<ConstantForce>(_target);
			// When no ConstantForce is resolved, the action returns without changing anything.
			if (target == null)
			{
				return;
			}

			switch (_property)
			{
			case Property.Force:
				target.force = _valueVar.GetValue(_forceValue);
				break;
			case Property.RelativeForce:
				target.relativeForce = _valueVar.GetValue(_relativeForceValue);
				break;
			// All four members are Vector3, so the cases differ only in the field read and the
			// member assigned.
			case Property.RelativeTorque:
				target.relativeTorque = _valueVar.GetValue(_relativeTorqueValue);
				break;
			case Property.Torque:
				target.torque = _valueVar.GetValue(_torqueValue);
				break;
			}
		}

		#endregion
	}
}
