/*
 * Resolves a WebRequest through _requestVar, passing the inspector field, and cancels it. A null
 * result is skipped.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Cancels the specified web request.")]
	[Help("es", "Cancela la petición web especificada.")]
	[AddComponentMenu("")]
	public sealed class CancelWebRequest: Action
	{
		[SerializeField] private WebRequest _request;
		[SerializeField] private Variable _requestVar;


		public CancelWebRequest():base() {}


		protected override void OnExecute()
		{
			// The resolved request is written back into _request, so that field holds the last
			// request this action targeted.
			_request = _requestVar.GetValue(_request) as WebRequest;

			if(_request != null)
			{
				_request.Cancel();
			}
		}


		protected override void OnDelegate()
		{
			Skip();
		}
	}
}
