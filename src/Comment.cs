/*
 * Holds an editable text note among the actions. It overrides no execution method, so running it
 * changes nothing.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Adds a program comment as a text note. This is a no-op action.")]
	[Help("es", "Añade un comentario de programa como nota de texto. Esta acción no realiza operación.")]
	[AddComponentMenu("")]
	public sealed class Comment: Action
	{
		[SerializeField, TextArea(1, 1024)]
		private string _text = "This is an editable comment.";


		public Comment():base() {}
	}
}
