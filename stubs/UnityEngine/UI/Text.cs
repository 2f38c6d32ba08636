// Stand-in for Unity's UnityEngine.UI.Text: keeps the string and its alignment; draws nothing.
namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        private string m_Text = string.Empty;

        public virtual string text
        {
            get { return m_Text; }
            set { m_Text = value ?? string.Empty; }
        }

        public TextAnchor alignment { get; set; }
    }
}
