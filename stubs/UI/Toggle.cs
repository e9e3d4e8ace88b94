// Stand-in of the Unity engine, written from the callers in src/: a Toggle raises onValueChanged when isOn
// changes, a click or submit flips it, and a ToggleGroup keeps at most one of its toggles on.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Toggle : Selectable, IPointerClickHandler, ISubmitHandler
    {
        bool m_IsOn;
        ToggleGroup m_Group;

        public UnityEvent<bool> onValueChanged { get; } = new UnityEvent<bool>();

        public bool isOn
        {
            get { return m_IsOn; }
            set
            {
                if (value == m_IsOn) return;
                // In a group, the last toggle on stays on.
                if (!value && m_Group != null && !m_Group.AnyOtherOn(this)) return;
                m_IsOn = value;
                if (value && m_Group != null) m_Group.NotifyToggleOn(this);
                onValueChanged.Invoke(value);
            }
        }

        public ToggleGroup group
        {
            get { return m_Group; }
            set
            {
                if (m_Group != null) m_Group.m_Toggles.Remove(this);
                m_Group = value;
                if (value == null) return;
                if (!value.m_Toggles.Contains(this)) value.m_Toggles.Add(this);
                if (m_IsOn) value.NotifyToggleOn(this);
            }
        }

        public virtual void OnPointerClick(PointerEventData eventData) { Flip(); }
        public virtual void OnSubmit(BaseEventData eventData) { Flip(); }

        void Flip()
        {
            if (IsActiveAndInteractable()) isOn = !isOn;
        }
    }

    public class ToggleGroup : MonoBehaviour
    {
        internal readonly List<Toggle> m_Toggles = new List<Toggle>();

        internal bool AnyOtherOn(Toggle toggle)
        {
            foreach (Toggle t in m_Toggles)
                if (t != toggle && t.isOn) return true;
            return false;
        }

        /// <summary>Switches the other toggles of the group off.</summary>
        internal void NotifyToggleOn(Toggle toggle)
        {
            foreach (Toggle t in m_Toggles.ToArray())
                if (t != toggle) t.isOn = false;
        }
    }
}
