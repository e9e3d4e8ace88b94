/*
 * Turns Unity's OnMouse callbacks on a GameObject with a 3D or 2D collider into mouse events. Each
 * event carries this GameObject and the pointer's screen position. Listeners are kept per event
 * type, and each event goes first to this component's matching list, then through DispatchToAll.
 * The static mouseDown and lastPosition are shared by every instance, so drag deltas measure
 * pointer movement regardless of which object reported the last press or drag. Position tracking
 * runs before the enabled checks, so it stays current while events are off.
 */
namespace GameFlow
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    [Help("en", "Controls the mouse events in this GameObject.")]
    [Help("es", "Controla los eventos de raton en este GameObject.")]
    [DisallowMultipleComponent, AddComponentMenu("")]
    public sealed class MouseController : EventController
    {
        [SerializeField] bool _mouseDownEnabled = true;
        [SerializeField] bool _mouseDragEnabled = true;
        [SerializeField] bool _mouseEnterEnabled = true;
        [SerializeField] bool _mouseExitEnabled = true;
        [SerializeField] bool _mouseOverEnabled = true;
        [SerializeField] bool _mouseUpEnabled = true;

        readonly List<IEventListener> onMouseDownListeners = new List<IEventListener>();
        readonly List<IEventListener> onMouseDragListeners = new List<IEventListener>();
        readonly List<IEventListener> onMouseEnterListeners = new List<IEventListener>();
        readonly List<IEventListener> onMouseExitListeners = new List<IEventListener>();
        readonly List<IEventListener> onMouseOverListeners = new List<IEventListener>();
        readonly List<IEventListener> onMouseUpListeners = new List<IEventListener>();

        /// <summary>
        /// Set by the first press after a release and cleared by any release, on any instance.
        /// </summary>
        static bool mouseDown;
        static Vector2 lastPosition;

        /// <summary>
        /// Checks the GameObject itself for either collider type; when neither is present, it
        /// returns null and adds nothing.
        /// </summary>
        public static new EventController AddController(GameObject gameObject)
        {
            var isAplicable = (gameObject.GetComponent<Collider>() != null);
            isAplicable |= (gameObject.GetComponent<Collider2D>() != null);
            return isAplicable ? AddController(gameObject, typeof(MouseController), true) : null;
        }

        void Awake()
        {
            enabled = enabled && (_mouseDownEnabled || _mouseDragEnabled || _mouseEnterEnabled
                      || _mouseExitEnabled || _mouseOverEnabled || _mouseUpEnabled);
        }

        /// <summary>
        /// OnMouseUp and OnMouseUpAsButton share the MouseUpEvent list; other types are ignored.
        /// </summary>
        public override void AddListener(IEventListener listener, Type eventType)
        {
            if (eventType == typeof(MouseDownEvent))
            {
                onMouseDownListeners.AddOnlyOnce(listener);
            }
            else if (eventType == typeof(MouseDragEvent))
            {
                onMouseDragListeners.AddOnlyOnce(listener);
            }
            else if (eventType == typeof(MouseEnterEvent))
            {
                onMouseEnterListeners.AddOnlyOnce(listener);
            }
            else if (eventType == typeof(MouseExitEvent))
            {
                onMouseExitListeners.AddOnlyOnce(listener);
            }
            else if (eventType == typeof(MouseOverEvent))
            {
                onMouseOverListeners.AddOnlyOnce(listener);
            }
            else if (eventType == typeof(MouseUpEvent))
            {
                onMouseUpListeners.AddOnlyOnce(listener);
            }
        }

        public override void RemoveListener(IEventListener listener, Type eventType)
        {
            if (eventType == typeof(MouseDownEvent))
            {
                onMouseDownListeners.Remove(listener);
            }
            else if (eventType == typeof(MouseDragEvent))
            {
                onMouseDragListeners.Remove(listener);
            }
            else if (eventType == typeof(MouseEnterEvent))
            {
                onMouseEnterListeners.Remove(listener);
            }
            else if (eventType == typeof(MouseExitEvent))
            {
                onMouseExitListeners.Remove(listener);
            }
            else if (eventType == typeof(MouseOverEvent))
            {
                onMouseOverListeners.Remove(listener);
            }
            else if (eventType == typeof(MouseUpEvent))
            {
                onMouseUpListeners.Remove(listener);
            }
        }

        void OnMouseDown()
        {
            // Only the first press after a release resets lastPosition, so the drag delta starts
            // from where that press happened.
            if (!mouseDown)
            {
                lastPosition = Input.mousePosition;
                mouseDown = true;
            }

            if (enabled && _mouseDownEnabled)
            {
                var evt = new MouseDownEvent();
                InitMouseEvent(evt);

                evt.DispatchTo(onMouseDownListeners);
                evt.DispatchToAll();
            }
        }

        /// <summary>
        /// Unity calls this every frame while a press that began on this collider is held.
        /// </summary>
        void OnMouseDrag()
        {
            // Example: a last position of (100, 200) and a current pointer position of (110, 195)
            // give a delta of (10, -5). The cast drops the z of Input.mousePosition.
            var delta = (Vector2)Input.mousePosition - lastPosition;
            lastPosition = Input.mousePosition;

            if (enabled && _mouseDragEnabled)
            {
                var evt = new MouseDragEvent();
                InitMouseEvent(evt);
                evt.delta = delta;

                evt.DispatchTo(onMouseDragListeners);
                evt.DispatchToAll();
            }
        }

        void OnMouseEnter()
        {
            if (enabled && _mouseEnterEnabled)
            {
                var evt = new MouseEnterEvent();
                InitMouseEvent(evt);

                evt.DispatchTo(onMouseEnterListeners);
                evt.DispatchToAll();
            }
        }

        void OnMouseExit()
        {
            if (enabled && _mouseExitEnabled)
            {
                var evt = new MouseExitEvent();
                InitMouseEvent(evt);

                evt.DispatchTo(onMouseExitListeners);
                evt.DispatchToAll();
            }
        }

        /// <summary>
        /// Unity calls this every frame while the pointer stays over the collider, so one event is
        /// built per frame.
        /// </summary>
        void OnMouseOver()
        {
            if (enabled && _mouseOverEnabled)
            {
                var evt = new MouseOverEvent();
                InitMouseEvent(evt);

                evt.DispatchTo(onMouseOverListeners);
                evt.DispatchToAll();
            }
        }

        void OnMouseUp()
        {
            // Cleared before the enabled check, so a disabled component still ends the press.
            if (mouseDown)
            {
                mouseDown = false;
            }

            if (enabled && _mouseUpEnabled)
            {
                var evt = new MouseUpEvent();
                InitMouseEvent(evt);

                evt.DispatchTo(onMouseUpListeners);
                evt.DispatchToAll();
            }
        }

        /// <summary>
        /// Unity calls this, alongside OnMouseUp, only when the release happens over the collider
        /// that was pressed. Such a release therefore sends two MouseUpEvents to the same
        /// listeners, this one with asButton set. Both share the _mouseUpEnabled flag.
        /// </summary>
        void OnMouseUpAsButton()
        {
            if (enabled && _mouseUpEnabled)
            {
                var evt = new MouseUpEvent();
                InitMouseEvent(evt);
                evt.asButton = true;

                evt.DispatchTo(onMouseUpListeners);
                evt.DispatchToAll();
            }
        }

        void InitMouseEvent(MouseEvent me)
        {
            me.source = gameObject;
            // Screen coordinates in pixels, read at the moment the event is built.
            me.position = Input.mousePosition;
        }
    }
}
