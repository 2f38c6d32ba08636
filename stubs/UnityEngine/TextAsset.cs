// Stand-in for the game engine's UnityEngine.TextAsset: a text file's contents (Resources.Load reads the file).
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        string m_text = "";

        public TextAsset()
        {
        }

        public TextAsset(string text)
        {
            m_text = text ?? "";
        }

        public string text => m_text;

        public byte[] bytes => Encoding.UTF8.GetBytes(m_text);

        public override string ToString()
        {
            return m_text;
        }

        internal void SetText(string text)
        {
            m_text = text ?? "";
        }
    }
}
