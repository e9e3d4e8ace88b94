/*
 * Writes a message to the Unity console as info, a warning or an error, with the GameObject as
 * context. The text and the level can each come from a variable. The text is expanded by
 * StringUtils.Expanded against the GameObject before logging.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Prints a message in the Console window.")]
	[Help("es", "Imprime un mensaje en la ventana de Consola.")]
	[AddComponentMenu("")]
	sealed public class LogMessage : Action
	{
		public enum MessageType
		{
			Info = 0,
			Warning = 1,
			Error = 2,
		}

		[SerializeField]
		MessageType
			_messageType;

		[SerializeField]
		Variable
			_messageTypeVar;

		[SerializeField]
		Variable
			_messageVar;
		
		[SerializeField]
		string
			_message = "";

		public MessageType messageType {
			get { return (MessageType)_messageTypeVar.GetValue ((System.Enum)_messageType); }
			// Setting a value also clears the variable, so the new literal is used instead of
			// being overridden.
			set { _messageType = value; _messageTypeVar = null; }
		}

		public string message { 
			// Expansion runs on every read, so the result can differ between reads.
			get { return StringUtils.Expanded (_messageVar.GetValue (_message), gameObject); }
			set { _message = value; _messageVar = null; }
		}

		protected override void OnExecute ()
		{			
			Execute (message, messageType, gameObject);
			
			if (!Application.isPlaying) {
				Execution.Yield ();
			}
		}
		
		public static void Execute (string message, MessageType messageType, GameObject gameObject = null)
		{
			// A newline is appended to each message. A level outside the three listed logs
			// nothing.
			switch (messageType) {			
			case MessageType.Info:
				Debug.Log (message + "\n", gameObject);
				break;
				
			case MessageType.Warning:
				Debug.LogWarning (message + "\n", gameObject);
				break;
				
			case MessageType.Error:
				Debug.LogError (message + "\n", gameObject);
				break;
			}
		}
	}
}
