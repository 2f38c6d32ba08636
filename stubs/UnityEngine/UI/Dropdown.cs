// Stand-in for Unity's UnityEngine.UI.Dropdown: keeps its options and the chosen index. No list is drawn.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Dropdown : Selectable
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

        public List<OptionData> options
        {
            get { return m_Options; }
        }

        /// <summary>
        /// Nothing outside this class can set it in this stub, unlike Unity, where setting it also
        /// fires onValueChanged.
        /// </summary>
        public int value { get; private set; }

        public void AddOptions(List<string> options)
        {
            foreach (string option in options)
            {
                m_Options.Add(new OptionData(option));
            }
        }

        public void ClearOptions()
        {
            m_Options.Clear();
            value = 0;
        }
    }
}
