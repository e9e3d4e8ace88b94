/*
 * Polls the three mouse buttons once per frame into static arrays, so any code can query down,
 * just-down and just-up state through the static methods. Init attaches the single poller to the
 * control GameObject. Queries index by (int)mouseButton, so a value outside 0..2 throws.
 */
namespace GameFlow
{
    using UnityEngine;

    [DisallowMultipleComponent, HideInSelector, AddComponentMenu("")]
    public sealed class MouseButtonController : BaseBehaviour
    {
        static bool[] _isDown = new bool[3];
        static bool[] _isJustDown = new bool[3];
        static bool[] _isJustUp = new bool[3];
        /// <summary>
        /// Holds the Time.time of each button's latest press; it is used to widen just-down to
        /// presses that come close together.
        /// </summary>
        static float[] _justTimestamp = new float[3];

        internal static void Init()
        {
            Plugin.controlGameObject.AddComponentOnlyOnce<MouseButtonController>();
        }

        protected override void OnReset()
        {
            HideInInspector();
        }

        public static bool IsButtonDown(MouseButton mouseButton)
        {
            return _isDown[(int)mouseButton];
        }
        
        public static bool IsButtonJustDown(MouseButton mouseButton)
        {
            return _isJustDown[(int)mouseButton];
        }
        
        public static bool IsButtonJustUp(MouseButton mouseButton)
        {
            return _isJustUp[(int)mouseButton];
        }
        
        public static bool IsButtonUp(MouseButton mouseButton)
        {
            return !_isDown[(int)mouseButton];
        }

        void Update()
        {
            var currentTime = Time.time;
            var someJustDown = false;

            for (var i = 0; i < 3; i++)
            {
                _isDown[i] = Input.GetMouseButton(i);
                _isJustDown[i] = Input.GetMouseButtonDown(i);

                if (_isJustDown[i])
                {
                    _justTimestamp[i] = Time.time;
                    someJustDown = true;
                }

                _isJustUp[i] = Input.GetMouseButtonUp(i);
            }

            // Detect false negatives. It is possible to have cases where isJustDown is
            // false for one map due to polling and lag.
            if (someJustDown)
            {
                for (var i = 0; i < 3; i++)
                {
                    if (!_isJustDown[i])
                    {
                        // Example: button 0 is pressed at 1.00 s and button 1 at 1.03 s. In the
                        // later frame, button 0 has been held 0.03 s, which is at most 0.05 s, so
                        // it is forced back to just-down and down. Timestamps start at 0, so a
                        // press within the first 0.05 s of play marks all three buttons.
                        var heldTime = currentTime - _justTimestamp[i];

                        if (heldTime <= 0.05f)
                        {
                            _isJustDown[i] = true;
                            _isJustUp[i] = false;
                            _isDown[i] = true;
                        }
                    }
                }
            }
        }
    }
}
