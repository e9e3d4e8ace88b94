/*
 * Writes one chosen member of a ConstantForce2D (force, relativeForce or torque), selected by
 * _property. The target comes from _targetVar with _target as the default. The value comes from
 * _valueVar with the serialized default for that member. OnReset fills _target from this
 * GameObject.
 */
using System;
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Sets a property of the specified <c>ConstantForce2D</c>.
	/// </summary>
	[Help("en", "Sets a property of the specified ConstantForce2D.")]
	[Help("es", "Modifica una propiedad del componente ConstantForce2D especificado.")]
	[AddComponentMenu("")]
	public sealed class SetConstantForce2DProperty : Action
	{
		/// <summary>
		/// Selects which ConstantForce2D member OnExecute writes; each member has its own
		/// serialized default below.
		/// </summary>
		public enum Property
		{
			Force,
			RelativeForce,
			Torque
		}

		#region Fields - Serialized

		[SerializeField]
		private ConstantForce2D _target = null;

		[SerializeField]
		private Variable _targetVar = null;

		[SerializeField]
		private Property _property = default(Property);

		/// <summary>
		/// Of these defaults, OnExecute reads only the one that matches _property, passing it to
		/// _valueVar.GetValue.
		/// </summary>
		[SerializeField]
		private Vector2 _forceValue = default(Vector2);

		[SerializeField]
		private Vector2 _relativeForceValue = default(Vector2);

		[SerializeField]
		private float _torqueValue = default(float);

		[SerializeField]
		private Variable _valueVar = null;

		#endregion

		#region Methods

		protected override void OnReset()
		{
			// Picks up a ConstantForce2D on this GameObject, or null when there is none.
			_target = gameObject.GetComponent<ConstantForce2D>();
		}

		protected override void OnExecute()
		{
			ConstantForce2D target = _targetVar.GetComponent<ConstantForce2D>(_target);
			// A null target ends the action, so nothing is written.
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
			case Property.Torque:
				// Torque is a single float, unlike the two Vector2 forces, so the float default
				// _torqueValue is passed.
				target.torque = _valueVar.GetValue(_torqueValue);
				break;
			}
		}

		#endregion
	}
}
