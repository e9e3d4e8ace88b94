// Stand-in of the Unity engine, written from the callers in src/: Dropdown keeps its value within its
// options, shows the chosen option in its caption and raises onValueChanged when the value changes.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Dropdown : Selectable
    {
        public class OptionData
        {
            public string text { get; set; }
            public Sprite image { get; set; }
        }

        List<OptionData> m_Options = new List<OptionData>();
        int m_Value;

        public UnityEvent<int> onValueChanged { get; } = new UnityEvent<int>();
        public RectTransform template { get; set; }
        public Text captionText { get; set; }
        public Image captionImage { get; set; }
        public Text itemText { get; set; }
        public Image itemImage { get; set; }

        public List<OptionData> options { get { return m_Options; } set { m_Options = value; RefreshShownValue(); } }

        /// <summary>Ignored while there are no options.</summary>
        public int value
        {
            get { return m_Value; }
            set
            {
                if (value == m_Value || m_Options.Count == 0) return;
                m_Value = value < 0 ? 0 : value >= m_Options.Count ? m_Options.Count - 1 : value;
                RefreshShownValue();
                onValueChanged.Invoke(m_Value);
            }
        }

        public void RefreshShownValue()
        {
            OptionData data = (m_Value >= 0 && m_Value < m_Options.Count) ? m_Options[m_Value] : null;
            if (captionText != null) captionText.text = (data != null && data.text != null) ? data.text : "";
            if (captionImage != null) captionImage.sprite = data != null ? data.image : null;
        }
    }
}
