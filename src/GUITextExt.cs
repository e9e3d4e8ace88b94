using UnityEngine;

// Extension methods for UnityEngine.GUIText.
namespace GameFlow
{
    public static class GUITextExt
    {

        /// <summary>
        /// One shared style is reused by every call and overwritten each time, so concurrent
        /// callers would race on it.
        /// </summary>
        private static GUIStyle _style = new GUIStyle();

        public static Vector2 GetTextSize(this GUIText guiText)
        {
            if (guiText == null)
            {
                // A null text element measures as zero size.
                return Vector2.zero;
            }

            // We need to convert from GUIText attributes to GUIStyle attributes.
            _style.font = guiText.font;
            _style.fontSize = guiText.fontSize;
            _style.fontStyle = guiText.fontStyle;

            return _style.CalcSize(new GUIContent(guiText.text));
        }

    }

} // namespace GameFlow
