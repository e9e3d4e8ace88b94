/*
 * Replaces the mouse cursor with a texture, or restores the default cursor, through Unity's
 * Cursor.SetCursor with CursorMode.Auto. OnExecute resolves the texture and hotspot from their
 * Variables and passes them to the static Execute, which other code can also call directly.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Changes the mouse cursor to the specified texture.")]
    [Help("es", "Cambia el puntero del ratón a la textura especificada.")]
    [AddComponentMenu("")]
    public sealed class SetMouseCursor : Action
    {
        public enum CursorType
        {
            Texture = 0,
            Default = 1
        }

        [SerializeField]
        CursorType _cursorType;

        [SerializeField]
        Texture2D _texture;

        [SerializeField]
        public Variable _textureVar;

        [SerializeField]
        Vector2 _hotspot;

        [SerializeField]
        public Variable _hotspotVar;

        protected override void OnExecute()
        {
            // Choosing Default passes a null texture, which Cursor.SetCursor treats as the default
            // cursor. The hotspot is read either way.
            Execute(_cursorType == CursorType.Texture ? _textureVar.GetValue(_texture) as Texture2D : null, _hotspotVar.GetValue(_hotspot));
        }

        public static void Execute(Texture2D texture, Vector2 hotspot)
        {
            Cursor.SetCursor(texture, hotspot, CursorMode.Auto);
            Cursor.SetCursor(texture, hotspot, CursorMode.Auto);
        }

        protected override void OnDelegate()
        {
            Skip();
        }
    }
}
