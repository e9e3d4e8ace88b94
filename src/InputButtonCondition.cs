/*
 * Reads a Unity Input Manager button and reports whether it is held, just pressed, released or
 * just released. The button name is either one of four fixed names or a custom string fetched
 * through _customVar. Input throws when the name is not defined in the Input settings, so the
 * whole lookup sits in a try block. On failure a localized error is logged and the result stays
 * false.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Evaluates whether the specified input button is or has just been pressed.")]
	[Help("es", "Evalúa si el boton de entrada especificado es o acaba de ser pulsado.")]
	[AddComponentMenu("")]
	public sealed class InputButtonCondition: Condition
	{
		//------------------------------------------------
		//		[ENUM]
		//------------------------------------------------

		#region Enum

		public enum Button
		{
			Fire1,
			Fire2,
			Fire3,
			Jump,
			Custom
		}

		public enum Comparison
		{
			IsDown,
			IsJustDown,
			IsUp,
			IsJustUp
		}

		#endregion

		//------------------------------------------------
		//		[CONSTANTS]
		//------------------------------------------------
		
		#region Constants
		
		static LocalizedString _invalidButton = LocalizedString.Create()
			.Add("en", "The specified Button is not defined in Input settings.")
			.Add("es", "El botón especificado no aparece definido en los ajustes de entrada.");

		#endregion

		//------------------------------------------------
		//		[SERIALIZED MEMBERS]
		//------------------------------------------------

		#region Serialized members

		[SerializeField] Button _button = Button.Fire1;
		/// <summary>
		/// Used only when _button is Custom.
		/// </summary>
		[SerializeField] string _custom = "";
		[SerializeField] Variable _customVar;
		[SerializeField] Comparison _comparison = Comparison.IsJustDown;

		#endregion

		//------------------------------------------------
		//		[METHODS]
		//------------------------------------------------

		#region Methods

		//------------------------------------------------
		//		OnEvaluate()
		//------------------------------------------------



		protected override bool OnEvaluate()
		{
			// Set to false before the try block, so a thrown lookup or an unhandled Comparison
			// returns false.
			bool result = false;
		try{
			string inputButton = "";
			switch(_button)
			{
				case Button.Fire1: inputButton = "Fire1"; break;
				case Button.Fire2: inputButton = "Fire2"; break;
				case Button.Fire3: inputButton = "Fire3"; break;
				case Button.Jump: inputButton = "Jump"; break;
				case Button.Custom:
					inputButton = _customVar.GetValue(_custom);
					break;
			}
			switch(_comparison)
			{
				// IsDown is true on every frame the button is held, while IsJustDown is true only
				// on the frame it was pressed.
				case Comparison.IsDown: result = Input.GetButton(inputButton); break;
				case Comparison.IsJustDown: result = Input.GetButtonDown(inputButton); break;
				// IsUp is true on every frame the button is not held, unlike IsJustUp, which is
				// true only on the release frame.
				case Comparison.IsUp: result = !Input.GetButton(inputButton); break;
				case Comparison.IsJustUp: result = Input.GetButtonUp(inputButton); break;
			}
		}catch{
				// Passes this as the context, so the logged error is tied to this condition.
				Log.Error(_invalidButton, this);
			}
			return result;
		}

		#endregion
	}
}
