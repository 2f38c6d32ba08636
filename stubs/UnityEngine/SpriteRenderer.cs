// Stand-in for Unity's UnityEngine.SpriteRenderer: keeps sprite, colour and flip values; draws nothing.
namespace UnityEngine
{
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }

        public Color color { get; set; } = Color.white;

        public Vector2 size { get; set; } = Vector2.one;
    }
}
