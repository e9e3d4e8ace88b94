/*
 * Writes one chosen form of a WebRequest's response to the output: audio, image, text, the error
 * value or the success flag. The request is resolved through _sourceVar with _source as the
 * fallback, then cast with as, so a value of any other type makes the method return without
 * writing.
 */
using UnityEngine;

namespace GameFlow
{
    ///<summary>Gets the response to the specified web request.</summary>
    [Help("en", "Gets the response to the specified web request.")]
    [Help("es", "Obtiene la respuesta a la petición web especificada.")]
    [AddComponentMenu("")]
    public sealed class GetWebRequestResponse : Function
    {
        public enum ResponseType
        {
            Audio,
            Error,
            Image,
            Movie,
            Success,
            Text
        }

        [SerializeField] private WebRequest _source;
        [SerializeField] private Variable _sourceVar;
        /// <summary>
        /// The default, Success, writes the boolean successful flag rather than any response
        /// content.
        /// </summary>
        [SerializeField] private ResponseType _responseType = ResponseType.Success;

        protected override void OnExecute()
        {
            if (_output == null) return;

            // Null means either no request was given or the value was not a WebRequest.
            WebRequest source = _sourceVar.GetValue(_source) as WebRequest;
            if (source == null) return;

            switch (_responseType)
            {
                case ResponseType.Audio:    _output.SetValue(source.responseAsAudio); break;
                // Error writes the request's error value, not a response body.
                case ResponseType.Error:    _output.SetValue(source.error); break;
                case ResponseType.Image:    _output.SetValue(source.responseAsImage); break;
                case ResponseType.Text:     _output.SetValue(source.responseAsText); break;
                case ResponseType.Success:  _output.SetValue(source.successful); break;
            }
        }

        /// <summary>
        /// Delegation only calls Skip.
        /// </summary>
        protected override void OnDelegate()
        {
            Skip();
        }
    }
}
