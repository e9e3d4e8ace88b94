// Stand-in of the Unity engine, written from the callers in src/: Slider keeps its value within
// minValue..maxValue (rounded with wholeNumbers), Scrollbar keeps its value within 0..1 (in numberOfSteps
// steps); both raise onValueChanged when the value changes.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Slider : Selectable
    {
        public enum Direction { }

        float m_MinValue;
        float m_MaxValue = 1f;
        bool m_WholeNumbers;
        float m_Value;

        public UnityEvent<float> onValueChanged { get; } = new UnityEvent<float>();
        public Direction direction { get; set; }
        public RectTransform fillRect { get; set; }
        public RectTransform handleRect { get; set; }

        public float minValue { get { return m_MinValue; } set { m_MinValue = value; Set(m_Value); } }
        public float maxValue { get { return m_MaxValue; } set { m_MaxValue = value; Set(m_Value); } }
        public bool wholeNumbers { get { return m_WholeNumbers; } set { m_WholeNumbers = value; Set(m_Value); } }

        public virtual float value { get { return m_Value; } set { Set(value); } }

        public float normalizedValue
        {
            get { return m_MaxValue == m_MinValue ? 0f : (m_Value - m_MinValue) / (m_MaxValue - m_MinValue); }
            set
            {
                float t = value < 0f ? 0f : value > 1f ? 1f : value;
                this.value = m_MinValue + (m_MaxValue - m_MinValue) * t;
            }
        }

        void Set(float input)
        {
            float v = input < m_MinValue ? m_MinValue : input > m_MaxValue ? m_MaxValue : input;
            if (m_WholeNumbers) v = (float)System.Math.Round(v);
            if (v == m_Value) return;
            // Only the value changes here, while Unity's Slider also moves the anchors of fillRect
            // and handleRect to match it.
            m_Value = v;
            onValueChanged.Invoke(v);
        }
    }

    public class Scrollbar : Selectable
    {
        public enum Direction { }

        float m_Value;
        float m_Size = 0.2f;
        int m_NumberOfSteps;

        public UnityEvent<float> onValueChanged { get; } = new UnityEvent<float>();
        public Direction direction { get; set; }
        public RectTransform handleRect { get; set; }

        public float size { get { return m_Size; } set { m_Size = value < 0f ? 0f : value > 1f ? 1f : value; } }
        public int numberOfSteps { get { return m_NumberOfSteps; } set { m_NumberOfSteps = value; Set(m_Value); } }
        public float value { get { return m_Value; } set { Set(value); } }

        void Set(float input)
        {
            float v = input < 0f ? 0f : input > 1f ? 1f : input;
            if (m_NumberOfSteps > 1) v = (float)System.Math.Round(v * (m_NumberOfSteps - 1)) / (m_NumberOfSteps - 1);
            if (v == m_Value) return;
            // The handle is not moved, while Unity's Scrollbar places handleRect from value and
            // size.
            m_Value = v;
            onValueChanged.Invoke(v);
        }
    }
}
