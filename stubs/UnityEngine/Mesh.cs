// Stand-in for Unity's UnityEngine.Mesh: a mesh asset; holds no geometry that is drawn.
namespace UnityEngine
{
    public class Mesh : Object
    {
        private Color[] m_Colors = new Color[0];

        public Color[] colors
        {
            get { return (Color[])m_Colors.Clone(); }
            set { m_Colors = value != null ? (Color[])value.Clone() : new Color[0]; }
        }
    }
}
