/*
 * Opens a URL, taken from a variable or a serialized string and expanded against the GameObject,
 * through Application.OpenURL. A null or empty URL is ignored.
 */
using System;
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Opens the specified Url in the default browser.")]
    [Help("es", "Abre la Url especificada en el navegador por defecto.")]
    [AddComponentMenu("")]
    public sealed class OpenURL : Action
    {
        [SerializeField]
        private Variable _urlVar;

        [SerializeField]
        private string _url = "http://google.com";

        /// <summary>
        /// The raw text is passed through Expanded with this GameObject before use.
        /// </summary>
        public string url { get { return _urlVar.GetValue(_url).Expanded(gameObject); } }

        protected override void OnExecute()
        {
            Execute(url);

            // Outside play mode the action also yields execution after opening the URL.
            if (!Application.isPlaying)
            {
                Execution.Yield();
            }
        }

        public static void Execute(string url)
        {
            if (url == null || url.Length == 0) return;
            Application.OpenURL(url);
        }
    }
}
