/*
 * Starts a web request when the function is set up and, if told to wait, reports completion
 * through finished while watching a timeout. OnSetup resolves the request, sends it and records
 * the start time. finished is then polled: it cancels the request once the timeout passes, and on
 * completion writes one chosen part of the response into _output.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("")]
    [Help("en", "Sends the specified web request and optionally waits for a response.")]
    [Help("es", "Envía la petición web especificada y espera (opcionalmente) hasta que sea respondida.")]
    public sealed class SendWebRequest : Function
    {
        /// <summary>
        /// Sets which part of the completed request is copied to the output.
        /// </summary>
        public enum ResponseType
        {
            Audio,
            Error,
            Image,
            Movie,
            Success,
            Text
        }
        
        [SerializeField]
        private WebRequest _request;
        [SerializeField]
        private Variable _requestVar;
        [SerializeField]
        private bool _await = true;
        /// <summary>
        /// Seconds of real time to wait before cancelling; checked only when _await is true.
        /// </summary>
        [SerializeField]
        private float _timeout = 10f;
        [SerializeField]
        private ResponseType _responseType = ResponseType.Success;
        /// <summary>
        /// Taken from Time.realtimeSinceStartup, which ignores Time.timeScale, so a paused game
        /// does not stall the timeout.
        /// </summary>
        private float _realtimeStart;

        protected override void OnSetup()
        {
            // The resolved request overwrites _request, so finished later polls the same instance
            // that was sent.
            _request = _requestVar.GetValue(_request) as WebRequest;
            if (_request != null)
            {
                _request.Send();
                if (_await)
                {
                    _realtimeStart = Time.realtimeSinceStartup;
                }
            }
        }

        public override bool finished
        {
            get
            {
                if (_request == null)
                {
                    return true;
                }
                // Without waiting, finished is true right away and no output is written.
                if (!_await)
                {
                    return true;
                }
                
                bool isDone = _request.isDone;  // Sólo se llama una vez. Propiedad muy lenta.
                // Example: a request sent at 5.0 s with a 10 s timeout that is still pending at
                // 15.0 s is cancelled and reported finished with no output.
                if (!isDone && Time.realtimeSinceStartup - _realtimeStart >= _timeout)
                {
                    _request.Cancel();
                    return true;
                }
                
                // Once the request is done, the output is set again on every read of finished, not
                // only the first.
                if (isDone)
                {
                    switch (_responseType)
                    {
                        case ResponseType.Audio:
                            _output.SetValue(_request.responseAsAudio);
                            break;
                        case ResponseType.Error:
                            _output.SetValue(_request.error);
                            break;
                        case ResponseType.Image:
                            _output.SetValue(_request.responseAsImage);
                            break;
                        case ResponseType.Success:
                            _output.SetValue(_request.successful);
                            break;
                        case ResponseType.Text:
                            _output.SetValue(_request.responseAsText);
                            break;
                    }
                }
                
                return isDone;
            }
        }
    }
}
