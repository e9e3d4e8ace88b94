/*
 * Reads one status or metadata property of a WebRequest and writes it to the output. The request
 * comes from _sourceVar, with _source as the fallback. It is cast with as, so a value of another
 * type counts as no request and nothing is written. Execution also stops early when there is no
 * output.
 */
using UnityEngine;

namespace GameFlow
{
    ///<summary>Gets a property of the specified WebRequest object.</summary>
    [Help("en", "Gets a property of the specified WebRequest object.")]
    [Help("es", "Lee una propiedad del objeto WebRequest especificado.")]
    [AddComponentMenu("")]
    public sealed class GetWebRequestProperty : Function
    {
        public enum Property
        {
            ContentType,
            DownloadProgress,
            Error,
            IsCancelled,
            IsDone,
            IsInProgress,
            Method,
            ResponseLength,
            Successful,
            UploadProgress,
            URL
        }

        [SerializeField] private WebRequest _source;
        [SerializeField] private Variable _sourceVar;
        /// <summary>
        /// Unset, this field holds the first enum value, ContentType.
        /// </summary>
        [SerializeField] private Property _property;

        protected override void OnExecute()
        {
            if (_output == null) return;

            // The as cast gives null for anything that is not a WebRequest, and the null check
            // below catches that case.
            WebRequest source = _sourceVar.GetValue(_source) as WebRequest;
            if (source == null) return;

            switch (_property)
            {
                case Property.ContentType:
                    _output.SetValue(source.contentType);
                    break;

                case Property.DownloadProgress:
                    _output.SetValue(source.downloadProgress);
                    break;

                case Property.Error:
                    // Writes the request's error value, which is separate from the Successful
                    // flag.
                    _output.SetValue(source.error);
                    break;

                case Property.IsCancelled:
                    _output.SetValue(source.isCancelled);
                    break;

                case Property.IsDone:
                    _output.SetValue(source.isDone);
                    break;

                case Property.IsInProgress:
                    _output.SetValue(source.isInProgress);
                    break;

                case Property.Method:
                    _output.SetValue(source.method);
                    break;

                case Property.ResponseLength:
                    // Writes the response length exactly as the request reports it.
                    _output.SetValue(source.responseLength);
                    break;

                case Property.Successful:
                    // Writes the request's success flag.
                    _output.SetValue(source.successful);
                    break;

                case Property.UploadProgress:
                    _output.SetValue(source.uploadProgress);
                    break;

                case Property.URL:
                    _output.SetValue(source.url);
                    break;
            }
        }

        /// <summary>
        /// Delegation does no work of its own here; it only calls Skip.
        /// </summary>
        protected override void OnDelegate()
        {
            Skip();
        }
    }
}
