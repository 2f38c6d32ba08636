// Stand-in for Unity's UnityEngine.Tilemaps.Tilemap: keeps its colour; draws nothing.
namespace UnityEngine.Tilemaps
{
    public sealed class Tilemap : Component
    {
        public Color color { get; set; } = Color.white;
    }
}
