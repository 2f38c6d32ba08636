// Stand-in for Unity's UnityEngine.UI.ColorBlock: the tint colours of a Selectable's states.
namespace UnityEngine.UI
{
    public struct ColorBlock
    {
        public Color normalColor { get; set; }

        public float colorMultiplier { get; set; }

        internal static ColorBlock defaultColorBlock
        {
            get
            {
                ColorBlock block = new ColorBlock();
                block.normalColor = Color.white;
                block.colorMultiplier = 1f;
                return block;
            }
        }
    }
}
