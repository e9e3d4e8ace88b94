/*
 * Reports whether a mouse button is held, just pressed, released or just released. Each check is
 * delegated to a static MouseButtonController method. The button comes from the button property,
 * which fetches it through _buttonVar with _button passed in and casts the result back to
 * MouseButton.
 */
using UnityEngine;
using System;

namespace GameFlow
{
	[Help("en", "Evaluates whether a specific mouse button is or has just been pressed.")]
	[Help("es", "Evalúa si el boton de ratón especificado es o acaba de ser pulsado.")]
	[AddComponentMenu("")]
	public sealed class MouseButtonCondition: Condition
	{
		//------------------------------------------------
		//		[ENUM]
		//------------------------------------------------
		
		#region Enum

		public enum Comparison
		{
			IsDown,
			IsJustDown,
			IsUp,
			IsJustUp
		}
		
		#endregion
		
		//------------------------------------------------
		//		[SERIALIZED MEMBERS]
		//------------------------------------------------
		
		#region Serialized members
		
		[SerializeField] MouseButton _button;
		/// <summary>
		/// Read only through the button property.
		/// </summary>
		[SerializeField] Variable _buttonVar;
		/// <summary>
		/// New components default to checking for a fresh press.
		/// </summary>
		[SerializeField] Comparison _comparison = Comparison.IsJustDown;
		
		#endregion

		//------------------------------------------------
		//		[PROPERTIES]
		//------------------------------------------------

		#region Properties
		
		public MouseButton button { get { return (MouseButton)_buttonVar.GetValue(_button); } }
		
		#endregion

		//------------------------------------------------
		//		[OVERRIDES]
		//------------------------------------------------
		
		#region Overrides		
		
		protected override bool OnEvaluate()
		{
			// The button property is evaluated inside each case, so the Variable is fetched only
			// for the selected comparison. An unknown Comparison returns false.
			switch(_comparison)
			{
			case Comparison.IsDown: return MouseButtonController.IsButtonDown(button);
			case Comparison.IsJustDown: return MouseButtonController.IsButtonJustDown(button);
			case Comparison.IsUp: return MouseButtonController.IsButtonUp(button);
			case Comparison.IsJustUp: return MouseButtonController.IsButtonJustUp(button);
			default: return false;
			}
		}

		#endregion
	}
}
