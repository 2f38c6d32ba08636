// Stand-in for Unity's UnityEngine.UI.Slider: keeps a value clamped to 0..maxValue.
namespace UnityEngine.UI
{
    public class Slider : Selectable
    {
        private float m_MaxValue = 1f;
        private float m_Value;

        public float maxValue
        {
            get { return m_MaxValue; }
            set
            {
                m_MaxValue = value;
                this.value = m_Value;
            }
        }

        public float value
        {
            get { return m_Value; }
            // The lower bound is fixed at 0 in this stub, while Unity clamps to minValue.
            set { m_Value = Mathf.Clamp(value, 0f, m_MaxValue); }
        }
    }
}
