// Stand-in of the Unity engine, written from the callers in src/: the event system. Besides the selection,
// it has plain static calls with which the host part points at, presses, releases, clicks, selects,
// submits on and moves on a UI object; each calls the handler interfaces of the object's components.
namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        static EventSystem s_Current;
        static GameObject s_LastClicked;
        static float s_LastClickTime;
        static int s_ClickCount;

        GameObject m_Selected;
        bool m_Selecting;

        /// <summary>Always there: made on first use when none is set.</summary>
        public static EventSystem current
        {
            get
            {
                if (s_Current == null) s_Current = new GameObject("EventSystem").AddComponent<EventSystem>();
                return s_Current;
            }
            set { s_Current = value; }
        }

        public GameObject currentSelectedGameObject { get { return m_Selected; } }

        public void SetSelectedGameObject(GameObject selected)
        {
            SetSelectedGameObject(selected, new BaseEventData(this));
        }

        /// <summary>Sends OnDeselect to the old selection and OnSelect to the new one.</summary>
        public void SetSelectedGameObject(GameObject selected, BaseEventData eventData)
        {
            if (m_Selecting || selected == m_Selected) return;
            m_Selecting = true;
            GameObject old = m_Selected;
            m_Selected = selected;
            Execute<IDeselectHandler>(old, h => h.OnDeselect(eventData));
            Execute<ISelectHandler>(selected, h => h.OnSelect(eventData));
            m_Selecting = false;
        }

        // Host calls ---------------------------------------------------------------------------------

        public static void PointerEnter(GameObject target) { PointerEventData e = Pointer(0); Execute<IPointerEnterHandler>(target, h => h.OnPointerEnter(e)); }
        public static void PointerExit(GameObject target) { PointerEventData e = Pointer(0); Execute<IPointerExitHandler>(target, h => h.OnPointerExit(e)); }
        public static void PointerDown(GameObject target) { PointerEventData e = Pointer(0); Execute<IPointerDownHandler>(target, h => h.OnPointerDown(e)); }
        public static void PointerUp(GameObject target) { PointerEventData e = Pointer(0); Execute<IPointerUpHandler>(target, h => h.OnPointerUp(e)); }

        /// <summary>Press, release and click at Input.mousePosition; a click on the same object within
        /// 0.3 s of unscaled time counts as the next click of a multiple click.</summary>
        public static void Click(GameObject target)
        {
            if (target == null) return;
            float now = Time.unscaledTime;
            s_ClickCount = (target == s_LastClicked && now - s_LastClickTime < 0.3f) ? s_ClickCount + 1 : 1;
            s_LastClicked = target;
            s_LastClickTime = now;
            PointerEventData e = Pointer(s_ClickCount);
            Execute<IPointerDownHandler>(target, h => h.OnPointerDown(e));
            Execute<IPointerUpHandler>(target, h => h.OnPointerUp(e));
            Execute<IPointerClickHandler>(target, h => h.OnPointerClick(e));
        }

        /// <summary>The user selects the object; when it is the selected one already, it gets OnSelect
        /// again (the way a press on a selected InputField focuses it again).</summary>
        public static void Select(GameObject target)
        {
            if (target == null || target != current.currentSelectedGameObject) { current.SetSelectedGameObject(target); return; }
            BaseEventData e = new BaseEventData(current);
            Execute<ISelectHandler>(target, h => h.OnSelect(e));
        }

        public static void Submit(GameObject target)
        {
            BaseEventData e = new BaseEventData(current);
            Execute<ISubmitHandler>(target, h => h.OnSubmit(e));
        }

        public static void Move(GameObject target, MoveDirection direction)
        {
            AxisEventData e = new AxisEventData(current);
            e.moveDir = direction;
            e.moveVector = direction == MoveDirection.Left ? new Vector2(-1, 0)
                : direction == MoveDirection.Right ? new Vector2(1, 0)
                : direction == MoveDirection.Up ? new Vector2(0, 1)
                : direction == MoveDirection.Down ? new Vector2(0, -1) : new Vector2(0, 0);
            Execute<IMoveHandler>(target, h => h.OnMove(e));
        }

        static PointerEventData Pointer(int clickCount)
        {
            PointerEventData e = new PointerEventData(current);
            Vector3 p = Input.mousePosition;
            e.position = new Vector2(p.x, p.y);
            e.clickCount = clickCount;
            return e;
        }

        /// <summary>Calls the handlers of an active object, skipping disabled behaviours.</summary>
        static void Execute<T>(GameObject target, System.Action<T> call) where T : class, IEventSystemHandler
        {
            if (target == null || !target.activeInHierarchy) return;
            foreach (T handler in target.GetComponents<T>())
            {
                Behaviour b = handler as Behaviour;
                if (b != null && !b.enabled) continue;
                call(handler);
            }
        }
    }
}
