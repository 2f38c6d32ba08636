// Stand-in for Unity's UnityEngine.U2D.SpriteAtlas: a named set of sprites, found by name.
namespace UnityEngine.U2D
{
    public class SpriteAtlas : Object
    {
        public Sprite[] sprites { get; set; } = new Sprite[0];

        // As in the engine, the sprite given back is a copy of the atlas's sprite of that name (null if none).
        public Sprite GetSprite(string name)
        {
            foreach (Sprite sprite in sprites)
            {
                if (sprite != null && sprite.name == name)
                {
                    return Instantiate(sprite);
                }
            }
            return null;
        }
    }
}
