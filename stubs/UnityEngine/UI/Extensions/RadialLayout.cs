// Stand-in for the UI Extensions' UnityEngine.UI.Extensions.RadialLayout: a layout that places its children on a circle;
// places nothing.
namespace UnityEngine.UI.Extensions
{
    public class RadialLayout : LayoutGroup
    {
    }
}
