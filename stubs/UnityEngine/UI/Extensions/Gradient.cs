// Stand-in for the UI Extensions' UnityEngine.UI.Extensions.Gradient: a two-colour gradient over a UI graphic; keeps its
// colours, draws nothing.
namespace UnityEngine.UI.Extensions
{
    public class Gradient : BaseMeshEffect
    {
        public Color Vertex1 { get; set; } = Color.white;

        public Color Vertex2 { get; set; } = Color.black;
    }
}
