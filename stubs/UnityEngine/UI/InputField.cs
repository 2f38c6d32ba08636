// Stand-in for Unity's UnityEngine.UI.InputField: keeps the typed text. Reads no keyboard.
namespace UnityEngine.UI
{
    public class InputField : Selectable
    {
        private string m_Text = string.Empty;

        public string text
        {
            get { return m_Text; }
            set { m_Text = value ?? string.Empty; }
        }
    }
}
