/*
 * Holds the settings of a modal dialog: a DialogType and five texts, namely title, message, and
 * the ok, cancel and alt labels. Each text property calls its Variable's GetValue with the
 * serialized string. The serialized defaults are "Title", "Message", "Ok", "Cancel" and "Alt".
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Displays a modal dialog and gets the user choice.")]
	[Help("es", "Muestra una ventana de diálogo y obtiene la elección del usuario.")]
	[AddComponentMenu("")]
	public sealed class DisplayDialog : Function
	{
		public enum DialogType
		{
			Ok,
			OkCancel,
			OkCancelAlt
		}

		[SerializeField]
		private DialogType _type;

		[SerializeField]
		private Variable _titleVar;

		[SerializeField]
		private Variable _messageVar;

		[SerializeField]
		private Variable _okVar;

		[SerializeField]
		private Variable _cancelVar;

		[SerializeField]
		private Variable _altVar;

		[SerializeField]
		private string _title = "Title";

		[SerializeField]
		private string _message = "Message";

		[SerializeField]
		private string _ok = "Ok";

		[SerializeField]
		private string _cancel = "Cancel";

		[SerializeField]
		private string _alt = "Alt";

		/// <summary>
		/// Read straight from the field, with no Variable override, unlike the texts.
		/// </summary>
		public DialogType type
		{
			get { return _type; }
		}

		public string title
		{
			get { return _titleVar.GetValue(_title); }
		}

		public string message
		{
			get { return _messageVar.GetValue(_message); }
		}

		public string ok
		{
			get { return _okVar.GetValue(_ok); }
		}

		public string cancel
		{
			get { return _cancelVar.GetValue(_cancel); }
		}

		public string alt
		{
			get { return _altVar.GetValue(_alt); }
		}
	}
}
