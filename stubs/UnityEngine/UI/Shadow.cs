// Stand-in for Unity's UnityEngine.UI.Shadow: keeps the effect colour; draws nothing.
namespace UnityEngine.UI
{
    public class Shadow : BaseMeshEffect
    {
        public Color effectColor { get; set; } = new Color(0f, 0f, 0f, 0.5f);
    }
}
