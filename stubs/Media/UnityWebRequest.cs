// Stand-in of the Unity engine, written from the callers in src/ (GameFlow's WebRequest).
// The request really goes out: SendWebRequest hands it to System.Net.Http on a background task, and
// isDone, the progress values and error show how far it has got when callers poll them.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UnityWebRequest
    {
        public const string kHttpVerbPOST = "POST";

        static readonly HttpClient _client = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };

        readonly string _url, _method;
        readonly UploadHandlerRaw _upload;
        readonly CancellationTokenSource _cancel = new CancellationTokenSource();
        bool _sent;
        volatile bool _done;
        volatile float _uploadProgress, _downloadProgress;

        public UnityWebRequest(string url, string method, DownloadHandlerBuffer downloadHandler, UploadHandlerRaw uploadHandler)
        {
            _url = url;
            _method = method;
            this.downloadHandler = downloadHandler;
            _upload = uploadHandler;
        }

        public DownloadHandlerBuffer downloadHandler { get; }
        public string error { get; private set; }
        public bool isDone { get { return _done; } }
        public float uploadProgress { get { return _uploadProgress; } }
        public float downloadProgress { get { return _downloadProgress; } }

        public static UnityWebRequest Get(string uri)
        {
            return new UnityWebRequest(uri, "GET", new DownloadHandlerBuffer(), null);
        }

        public void SendWebRequest()
        {
            if (_sent)
                return;
            _sent = true;
            Task.Run(Run);
        }

        // Ends the request at once; the background task stops as soon as it can.
        public void Abort()
        {
            _cancel.Cancel();
            Finish("Request aborted");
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
                var request = new HttpRequestMessage(new HttpMethod(_method), _url);
                if (_upload != null)
                {
                    request.Content = new ByteArrayContent(_upload.data ?? new byte[0]);
                    request.Content.Headers.TryAddWithoutValidation("Content-Type", _upload.contentType ?? "application/octet-stream");
                }
                using (var response = await _client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, _cancel.Token))
                {
                    _uploadProgress = 1f;
                    var code = (int)response.StatusCode;
                    var length = response.Content.Headers.ContentLength;
                    var body = new MemoryStream();
                    using (var stream = await response.Content.ReadAsStreamAsync(_cancel.Token))
                    {
                        var buffer = new byte[8192];
                        int n;
                        while ((n = await stream.ReadAsync(buffer, 0, buffer.Length, _cancel.Token)) > 0)
                        {
                            body.Write(buffer, 0, n);
                            if (length > 0)
                                _downloadProgress = (float)body.Length / length.Value;
                        }
                    }
                    if (downloadHandler != null)
                        downloadHandler.data = body.ToArray();
                    _downloadProgress = 1f;
                    Finish(code < 400 ? null : "HTTP/" + response.Version + " " + code + " " + response.ReasonPhrase);
                }
            }
            catch (HttpRequestException)
            {
                Finish("Cannot connect to destination host");
            }
            catch (Exception e)
            {
                Finish(_cancel.IsCancellationRequested ? "Request aborted" : e.Message);
            }
        }

        // The first ending wins, so an aborted request stays aborted.
        void Finish(string error)
        {
            lock (_cancel)
            {
                if (_done)
                    return;
                this.error = error;
                _done = true;
            }
        }
    }

    /// <summary>
    /// The bytes are kept as given and sent as-is, with a null array sent as an empty body.
    /// </summary>
    public sealed class UploadHandlerRaw
    {
        internal readonly byte[] data;

        public UploadHandlerRaw(byte[] data)
        {
            this.data = data;
        }

        public string contentType { get; set; }
    }

    public sealed class DownloadHandlerBuffer
    {
        public byte[] data { get; internal set; }
        public string text { get { return data == null ? "" : Encoding.UTF8.GetString(data); } }
    }

    // The texture and audio handlers decode the bytes of the request's buffer when asked.
    public static class DownloadHandlerTexture
    {
        /// <summary>
        /// The bytes come from the request's buffer handler; in Unity the request must carry a
        /// DownloadHandlerTexture for this call to work.
        /// </summary>
        public static Texture2D GetContent(UnityWebRequest www)
        {
            var data = www.downloadHandler?.data;
            if (data == null || data.Length == 0)
                return null;
            var texture = new Texture2D(2, 2);
            return texture.LoadImage(data) ? texture : null;
        }
    }

    public static class DownloadHandlerAudioClip
    {
        // Reads the length of a WAV file; other formats give a clip of length 0.
        public static AudioClip GetContent(UnityWebRequest www)
        {
            var data = www.downloadHandler?.data;
            if (data == null || data.Length == 0)
                return null;
            int frequency = 44100, blockAlign = 0, samples = 0;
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
                        frequency = BitConverter.ToInt32(data, i + 12);
                        blockAlign = BitConverter.ToInt16(data, i + 20);
                    }
                    else if (id == "data" && blockAlign > 0)
                        samples = size / blockAlign;
                }
            }
            // The clip keeps only its length and holds no samples, channels or frequency; Unity's
            // clip carries the decoded audio.
            return new AudioClip(frequency > 0 ? (float)samples / frequency : 0f);
        }
    }
}
