// Stand-in for the game engine's UnityEngine.Touch: one finger on a touch screen (the stand-in has none unless a test gives some).
namespace UnityEngine
{
    public struct Touch
    {
        public int fingerId { get; set; }

        public Vector2 position { get; set; }

        public Vector2 deltaPosition { get; set; }

        public TouchPhase phase { get; set; }
    }
}
