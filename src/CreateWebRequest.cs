/*
 * Builds a GET or POST web request and stores it in _output. It returns early without touching
 * _output when there is no output, or, for POST, no data variable. The URL comes from
 * _urlVar.GetValue with _url passed in. The POST body comes from _data and the content type from
 * _contentType.
 */
using System;

using UnityEngine;
using UnityEngine.Networking;

namespace GameFlow
{
	[Help("en", "Creates and returns a web request object.")]
	[Help("es", "Crea y devuelve un objeto de petición web.")]
	[AddComponentMenu("")]
	public sealed class CreateWebRequest : Function
	{
		public enum ContentType
		{
			Custom,
			Text,
			HTML,
			CSS,
			JSON,
			ZIP,
			PDF,
			GIF,
			JPEG,
			PNG
		}

		[SerializeField]
		private string _url;

		[SerializeField]
		private Variable _urlVar;

		[SerializeField]
		private WebRequest.Method _method;

		[SerializeField]
		private Variable _data;

		[SerializeField]
		private ContentType _contentType = ContentType.Text;

		[SerializeField]
		private string _customContentType = "";

		/// <summary>
		/// Indexed by the ContentType value, so Text (1) gives "text/plain" and PNG (9) gives
		/// "image/png". Entry 0 is not read, because Custom uses _customContentType.
		/// </summary>
		private static string[] _contentTypes = {
			"",
			"text/plain",
			"text/html",
			"text/css",
			"application/json",
			"application/zip",
			"application/pdf",
			"image/gif",
			"image/jpg",
			"image/png",
			"video/mpeg",
			"video/mp4",
			"video/quicktime",
			"audio/mpeg",
			"audio/mp4",
			"audio/ogg"
		};

		protected override void OnExecute()
		{
			if (_output == null)
				return;

			var url = _urlVar.GetValue(_url);

			// Only GET and POST set the output.
			switch (_method)
			{
				case WebRequest.Method.GET:
					_output.SetValue(WebRequest.CreateGetRequest(url));
					break;

				case WebRequest.Method.POST:

					if (_data == null)
						return;

					// Object variables send this empty body; every other data type sends its
					// string value converted to bytes.
					var data = new Byte[0];

					switch (_data.dataType)
					{
						case DataType.Object:
							break;

						default:
							data = _data.stringValue.ToByteArray();
							break;
					}

					var contentType = (_contentType == ContentType.Custom) ? _customContentType : _contentTypes[(int)_contentType];

					_output.SetValue(WebRequest.CreatePostRequest(url, data, contentType));
					break;
			}
		}

		protected override void OnDelegate()
		{
			Skip();
		}
	}
}
