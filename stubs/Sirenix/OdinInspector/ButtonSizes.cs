// Stand-in for Odin Inspector's Sirenix.OdinInspector.ButtonSizes: the height of a button (an editor hint).
namespace Sirenix.OdinInspector
{
    public enum ButtonSizes
    {
        Small = 0
    }
}
