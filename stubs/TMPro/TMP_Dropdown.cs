// Stand-in for TextMesh Pro's TMPro.TMP_Dropdown: keeps its options and the chosen index, and shows the chosen option's text
// in its caption. No list is drawn.
using System.Collections.Generic;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_Dropdown : Selectable
    {
        public class OptionData
        {
            public OptionData(string text)
            {
                this.text = text;
            }

            public string text { get; set; }
        }

        private readonly List<OptionData> m_Options = new List<OptionData>();

        public TMP_Text captionText;

        public List<OptionData> options
        {
            get { return m_Options; }
        }

        /// <summary>
        /// Unlike TextMesh Pro, whose value setter is public and raises onValueChanged, this value
        /// changes only through SetValueWithoutNotify or ClearOptions.
        /// </summary>
        public int value { get; private set; }

        public void SetValueWithoutNotify(int input)
        {
            if (m_Options.Count == 0)
            {
                return;
            }
            value = input < 0 ? 0 : input >= m_Options.Count ? m_Options.Count - 1 : input;
            RefreshShownValue();
        }

        private void RefreshShownValue()
        {
            if (captionText != null)
            {
                captionText.text = value < m_Options.Count ? m_Options[value].text ?? string.Empty : string.Empty;
            }
        }

        public void AddOptions(List<string> options)
        {
            foreach (string option in options)
            {
                m_Options.Add(new OptionData(option));
            }
            RefreshShownValue();
        }

        public void ClearOptions()
        {
            m_Options.Clear();
            value = 0;
            RefreshShownValue();
        }
    }
}
