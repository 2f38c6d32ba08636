// Stand-in for the UI Extensions' UnityEngine.UI.Extensions.UICircle: a UI circle or arc; keeps its padding, draws nothing.
namespace UnityEngine.UI.Extensions
{
    public class UICircle : MaskableGraphic
    {
        public int Padding { get; set; }
    }
}
