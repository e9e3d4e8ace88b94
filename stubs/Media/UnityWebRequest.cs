// Stand-in of the Unity engine, written from the callers in src/ (GameFlow's WebRequest).
// The request really goes out: SendWebRequest hands it to System.Net.Http on a background task, and
// isDone, the progress values and the result show how far it has got when callers poll them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public enum AudioType
    {
        UNKNOWN,
        AIFF,
        MPEG,
        OGGVORBIS,
        WAV
    }
}

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        public enum Result
        {
            InProgress,
            Success,
            ConnectionError,
            ProtocolError,
            DataProcessingError
        }

        public const string kHttpVerbGET = "GET";
        public const string kHttpVerbPOST = "POST";

        static readonly HttpClient _client = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };

        readonly Dictionary<string, string> _headers = new Dictionary<string, string>();
        readonly CancellationTokenSource _cancel = new CancellationTokenSource();
        UnityWebRequestAsyncOperation _operation;
        volatile bool _done;
        volatile float _uploadProgress, _downloadProgress;
        long _downloadedBytes;

        public UnityWebRequest(string url, string method) : this(url, method, null, null)
        {
        }

        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
        {
            this.url = url;
            this.method = method;
            this.downloadHandler = downloadHandler;
            this.uploadHandler = uploadHandler;
        }

        public string url { get; set; }
        public string method { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public UploadHandler uploadHandler { get; set; }
        public long responseCode { get; private set; }
        public string error { get; private set; }
        public Result result { get; private set; }
        public bool isDone { get { return _done; } }
        public bool isNetworkError { get { return result == Result.ConnectionError; } }
        public bool isHttpError { get { return result == Result.ProtocolError; } }
        public float uploadProgress { get { return _uploadProgress; } }
        public float downloadProgress { get { return _downloadProgress; } }
        public ulong downloadedBytes { get { return (ulong)Interlocked.Read(ref _downloadedBytes); } }

        public static UnityWebRequest Get(string uri)
        {
            return new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerBuffer(), null);
        }

        public static UnityWebRequest Post(string uri, string postData, string contentType)
        {
            var upload = new UploadHandlerRaw(Encoding.UTF8.GetBytes(postData ?? "")) { contentType = contentType };
            return new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), upload);
        }

        public void SetRequestHeader(string name, string value)
        {
            _headers[name] = value;
        }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (_operation == null)
            {
                _operation = new UnityWebRequestAsyncOperation(this);
                Task.Run(Run);
            }
            return _operation;
        }

        // Ends the request at once; the background task stops as soon as it can.
        public void Abort()
        {
            _cancel.Cancel();
            Finish(Result.ConnectionError, "Request aborted");
        }

        public void Dispose()
        {
            if (!_done)
                Abort();
        }

        async Task Run()
        {
            try
            {
                var request = new HttpRequestMessage(new HttpMethod(method), url);
                if (uploadHandler != null)
                {
                    request.Content = new ByteArrayContent(uploadHandler.data ?? new byte[0]);
                    request.Content.Headers.TryAddWithoutValidation("Content-Type", uploadHandler.contentType ?? "application/octet-stream");
                }
                foreach (var header in _headers)
                {
                    if (request.Headers.TryAddWithoutValidation(header.Key, header.Value) || request.Content == null)
                        continue;
                    request.Content.Headers.Remove(header.Key);
                    request.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
                }
                using (var response = await _client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, _cancel.Token))
                {
                    _uploadProgress = 1f;
                    responseCode = (long)response.StatusCode;
                    var length = response.Content.Headers.ContentLength;
                    var body = new MemoryStream();
                    using (var stream = await response.Content.ReadAsStreamAsync(_cancel.Token))
                    {
                        var buffer = new byte[8192];
                        int n;
                        while ((n = await stream.ReadAsync(buffer, 0, buffer.Length, _cancel.Token)) > 0)
                        {
                            body.Write(buffer, 0, n);
                            Interlocked.Add(ref _downloadedBytes, n);
                            if (length > 0)
                                _downloadProgress = (float)body.Length / length.Value;
                        }
                    }
                    if (downloadHandler != null)
                        downloadHandler.data = body.ToArray();
                    _downloadProgress = 1f;
                    if (responseCode < 400)
                        Finish(Result.Success, null);
                    else
                        Finish(Result.ProtocolError, "HTTP/" + response.Version + " " + responseCode + " " + response.ReasonPhrase);
                }
            }
            catch (HttpRequestException)
            {
                Finish(Result.ConnectionError, "Cannot connect to destination host");
            }
            catch (Exception e)
            {
                Finish(Result.ConnectionError, _cancel.IsCancellationRequested ? "Request aborted" : e.Message);
            }
        }

        // The first ending wins, so an aborted request stays aborted.
        void Finish(Result result, string error)
        {
            lock (_headers)
            {
                if (_done)
                    return;
                this.result = result;
                this.error = error;
                _done = true;
            }
        }
    }

    public class UnityWebRequestAsyncOperation
    {
        internal UnityWebRequestAsyncOperation(UnityWebRequest webRequest)
        {
            this.webRequest = webRequest;
        }

        public UnityWebRequest webRequest { get; private set; }
        public bool isDone { get { return webRequest.isDone; } }
        public float progress { get { return webRequest.isDone ? 1f : webRequest.downloadProgress; } }
    }

    public class UploadHandler
    {
        public byte[] data { get; protected set; }
        public string contentType { get; set; }
    }

    public sealed class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data)
        {
            this.data = data;
        }
    }

    // Every download handler keeps the bytes received; the texture and audio handlers decode them
    // when asked, and their GetContent decodes the bytes of whichever handler the request has.
    public class DownloadHandler
    {
        public byte[] data { get; internal set; }
        public string text { get { return data == null ? "" : Encoding.UTF8.GetString(data); } }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler
    {
    }

    public sealed class DownloadHandlerTexture : DownloadHandler
    {
        Texture2D _texture;

        public DownloadHandlerTexture(bool readable = true)
        {
        }

        public Texture2D texture { get { return _texture ?? (_texture = Decode(data)); } }

        public static Texture2D GetContent(UnityWebRequest www)
        {
            var handler = www.downloadHandler as DownloadHandlerTexture;
            return handler != null ? handler.texture : Decode(www.downloadHandler?.data);
        }

        static Texture2D Decode(byte[] data)
        {
            if (data == null || data.Length == 0)
                return null;
            var texture = new Texture2D(2, 2);
            return texture.LoadImage(data) ? texture : null;
        }
    }

    public sealed class DownloadHandlerAudioClip : DownloadHandler
    {
        AudioClip _audioClip;

        public DownloadHandlerAudioClip(string url, AudioType audioType)
        {
        }

        public AudioClip audioClip { get { return _audioClip ?? (_audioClip = Decode(data)); } }

        public static AudioClip GetContent(UnityWebRequest www)
        {
            var handler = www.downloadHandler as DownloadHandlerAudioClip;
            return handler != null ? handler.audioClip : Decode(www.downloadHandler?.data);
        }

        // Reads the format and length of a WAV file; other formats give a clip of no known length.
        static AudioClip Decode(byte[] data)
        {
            if (data == null || data.Length == 0)
                return null;
            int channels = 1, frequency = 44100, blockAlign = 0, samples = 0;
            if (data.Length >= 12 && Encoding.ASCII.GetString(data, 0, 4) == "RIFF" && Encoding.ASCII.GetString(data, 8, 4) == "WAVE")
            {
                for (int i = 12, size; i + 8 <= data.Length; i += 8 + size + (size & 1))
                {
                    var id = Encoding.ASCII.GetString(data, i, 4);
                    size = BitConverter.ToInt32(data, i + 4);
                    if (size < 0)
                        break;
                    if (id == "fmt " && i + 24 <= data.Length)
                    {
                        channels = BitConverter.ToInt16(data, i + 10);
                        frequency = BitConverter.ToInt32(data, i + 12);
                        blockAlign = BitConverter.ToInt16(data, i + 20);
                    }
                    else if (id == "data" && blockAlign > 0)
                        samples = size / blockAlign;
                }
            }
            return AudioClip.Create("", samples, channels, frequency, false);
        }
    }
}
