/*
 * Tests the state of a Key block: held, just pressed, released or just released. In KeyBlock mode
 * the Key comes from the serialized _key or _keyVar. In KeyCode mode, OnLoad finds or creates a
 * Key for the chosen KeyCode on Plugin.controlGameObject and stores it in _key. OnEvaluate then
 * reads that Key's flags.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Evaluates whether the specified Key is or has been pressed.")]
	[Help("es", "Evalúa si la tecla (Key) especificada está siendo o ha sido pulsada.")]
	[AddComponentMenu("")]
	public sealed class KeyCondition: Condition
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

		public enum InputType
		{
			KeyBlock,
			KeyCode,
		}
		
		#endregion
		
		//------------------------------------------------
		//		[SERIALIZED MEMBERS]
		//------------------------------------------------

		#region Serialized members

		[SerializeField] Key _key;
		[SerializeField] Variable _keyVar;
		/// <summary>
		/// KeyBlock uses a Key that is already assigned, and KeyCode builds the Key in OnLoad from
		/// _keyCode.
		/// </summary>
		[SerializeField] InputType _inputType = InputType.KeyBlock;
		[SerializeField] KeyCode _keyCode;
		[SerializeField] Variable _keyCodeVar;
		[SerializeField] Comparison _comparison;

		#endregion

		//------------------------------------------------
		//		[OVERRIDES]
		//------------------------------------------------

		#region Overrides
		
		protected override void OnLoad()
		{
			// Searches the Key components already on the control object first, so all conditions
			// that use the same KeyCode share one Key.
			if (_inputType == InputType.KeyCode) {
				// The value fetched through _keyCodeVar is cast to KeyCode.
				KeyCode keyCode = (KeyCode)_keyCodeVar.GetValue(_keyCode);

				Key[] keys = Plugin.controlGameObject.GetComponents<Key>();
				Key key = null;

				foreach( Key k in keys )
				{
					if(k.code == keyCode)
					{
						key = k;
						break;
					}
				}

				// A new Key is created on the control object, given the code and added to its
				// GameFlow only when no existing Key matches.
				if(key == null)
				{
					key = BlockFactory.CreateBlock<Key>(Plugin.controlGameObject);
					key.code = keyCode;
					Plugin.controlGameObject.GetGameFlow().AddBlock(key);
				}

				// Stores the resolved Key in _key and clears _keyVar, so _key is what OnEvaluate's
				// lookup receives.
				_key = key;
				_keyVar = null;
			}
		}

		/// <summary>
		///	(Evaluation)
		///	Evaluate this instance.
		/// </summary>
		protected override bool OnEvaluate()
		{
			Key key = _keyVar.GetValue<Key>(_key);
			if(key == null)
				return false;
			switch(_comparison)
			{
				// justDown and justUp mark the first frame of a change, so IsDown excludes the
				// press frame and IsUp excludes the release frame. Each pair is therefore mutually
				// exclusive.
				case Comparison.IsDown: return key.isDown && !key.justDown;
				case Comparison.IsJustDown: return key.isDown && key.justDown;
				case Comparison.IsUp: return !key.isDown && !key.justUp;
				case Comparison.IsJustUp: return !key.isDown && key.justUp;
				default: return false;
			}
		}

		#endregion
	}
}
