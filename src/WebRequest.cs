/*
 * Wraps a UnityWebRequest in a ScriptableObject, so that a GET or POST exchange can be followed
 * across frames. A factory method fixes the url and method, and for POST also the body and content
 * type, but nothing goes out until Send. Send disposes any earlier request, clears the cached
 * image and audio, and starts a fresh exchange. Before the first Send, isDone is false, error is
 * null and both progress values are 0. Once the exchange is done, the response can be read as
 * bytes, text, image or audio; a cancelled exchange gives none.
 */
using UnityEngine;
using UnityEngine.Networking;

namespace GameFlow
{
	/// <summary>
	/// A GET or POST web request as an object, so that a Variable can hold it. Send starts it; its
	/// state and response are read frame by frame as it goes on.
	/// </summary>
	public sealed class WebRequest : ScriptableObject
	{
		public enum Method
		{
			GET,
			POST
		}

		/// <summary>
		/// Null until the first Send; each Send replaces it.
		/// </summary>
		private UnityWebRequest _request;
		private byte[] _data;
		/// <summary>
		/// These decoded responses are cached, and Send clears them so that a new exchange is
		/// decoded again.
		/// </summary>
		private Texture2D _image;
		private AudioClip _audio;

		public string url { get; private set; }
		public Method method { get; private set; }
		public string contentType { get; private set; }
		public bool isCancelled { get; private set; }

		public static WebRequest CreateGetRequest(string url)
		{
			var request = ScriptableObject.CreateInstance<WebRequest>();
			request.url = url;
			request.method = Method.GET;
			request.contentType = "";
			return request;
		}

		public static WebRequest CreatePostRequest(string url, byte[] data, string contentType)
		{
			var request = ScriptableObject.CreateInstance<WebRequest>();
			request.url = url;
			request.method = Method.POST;
			request._data = data;
			request.contentType = contentType;
			return request;
		}

		/// <summary>
		/// Sends the request; sending it again starts a new exchange.
		/// </summary>
		public void Send()
		{
			if (_request != null) _request.Dispose();
			isCancelled = false;
			_image = null;
			_audio = null;
			if (method == Method.POST)
			{
				var upload = new UploadHandlerRaw(_data);
				// The upload handler sends this as the Content-Type header of the POST body.
				upload.contentType = contentType;
				_request = new UnityWebRequest(url, UnityWebRequest.kHttpVerbPOST, new DownloadHandlerBuffer(), upload);
			}
			else
			{
				_request = UnityWebRequest.Get(url);
			}
			_request.SendWebRequest();
		}

		/// <summary>
		/// Aborts a request that has not finished yet.
		/// </summary>
		public void Cancel()
		{
			// Before Send or after completion this does nothing, so isCancelled is set only for an
			// exchange that was aborted.
			if (_request == null || _request.isDone) return;
			_request.Abort();
			isCancelled = true;
		}

		/// <summary>
		/// A cancel counts as done at once, without waiting for the engine to finish the abort.
		/// </summary>
		public bool isDone { get { return _request != null && (isCancelled || _request.isDone); } }
		public bool isInProgress { get { return _request != null && !isDone; } }
		public bool successful { get { return isDone && !isCancelled && string.IsNullOrEmpty(_request.error); } }
		public string error { get { return _request != null ? _request.error : null; } }
		public float uploadProgress { get { return _request != null ? _request.uploadProgress : 0; } }
		public float downloadProgress { get { return _request != null ? _request.downloadProgress : 0; } }

		private byte[] response
		{
			// Null while the exchange runs, after a cancel, or when there is no download handler;
			// the length, text, image and audio getters all build on this.
			get { return isDone && !isCancelled && _request.downloadHandler != null ? _request.downloadHandler.data : null; }
		}

		public int responseLength { get { var data = response; return data != null ? data.Length : 0; } }
		public string responseAsText { get { return response != null ? _request.downloadHandler.text : null; } }

		public Texture2D responseAsImage
		{
			get
			{
				if (_image == null && response != null)
				{
					_image = DownloadHandlerTexture.GetContent(_request);
				}
				return _image;
			}
		}

		public AudioClip responseAsAudio
		{
			get
			{
				if (_audio == null && response != null)
					_audio = DownloadHandlerAudioClip.GetContent(_request);
				return _audio;
			}
		}
	}
}
