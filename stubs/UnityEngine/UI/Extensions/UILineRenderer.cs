// Stand-in for the UI Extensions' UnityEngine.UI.Extensions.UILineRenderer: a UI line through its points; keeps the points,
// draws nothing.
namespace UnityEngine.UI.Extensions
{
    public class UILineRenderer : MaskableGraphic
    {
        public Vector2[] m_points = new Vector2[0];

        public Vector2[] Points
        {
            get { return m_points; }
            set
            {
                if (m_points == value)
                {
                    return;
                }
                m_points = value;
                SetVerticesDirty();
            }
        }
    }
}
