// Stand-in for Unity's UnityEngine.UI.RawImage: keeps its texture; draws nothing.
namespace UnityEngine.UI
{
    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
    }
}
