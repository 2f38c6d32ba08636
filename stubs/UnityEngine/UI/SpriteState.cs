// Stand-in for Unity's UnityEngine.UI.SpriteState: the sprites of a Selectable's states.
namespace UnityEngine.UI
{
    public struct SpriteState
    {
        public Sprite highlightedSprite { get; set; }

        public Sprite pressedSprite { get; set; }

        public Sprite selectedSprite { get; set; }
    }
}
