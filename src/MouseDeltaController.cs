/*
 * Tracks how far the mouse pointer moved since the previous frame and publishes it in a static
 * delta any code can read; Init attaches the component once to the plugin's control object.
 */
using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Keeps mouse position.
    /// </summary>
    [AddComponentMenu("")]
    [DisallowMultipleComponent]
    [HideInSelector]
    public sealed class MouseDeltaController : BaseBehaviour
    {
        public static Vector2 delta;

        static Vector2 _lastPosition;
        
        internal static void Init()
        {
            GameObject go = Plugin.controlGameObject;
            
            go.AddComponentOnlyOnce<MouseDeltaController>();
        }
        
        protected override void OnReset()
        {
            HideInInspector();
        }
        
        void Start()
        {
            _lastPosition = Input.mousePosition;
        }
        
        void Update()
        {
            // Subtracting before storing the new position gives this frame's movement in screen
            // pixels.
            delta = (Vector2)Input.mousePosition - _lastPosition;
            _lastPosition = Input.mousePosition;
        }
    }
}
