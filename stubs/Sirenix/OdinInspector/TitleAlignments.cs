// Stand-in for Odin Inspector's Sirenix.OdinInspector.TitleAlignments: where a title stands (an editor hint).
namespace Sirenix.OdinInspector
{
    public enum TitleAlignments
    {
        Left,
        Centered
    }
}
