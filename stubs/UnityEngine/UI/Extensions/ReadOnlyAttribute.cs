// Stand-in for the UI Extensions' UnityEngine.UI.Extensions.ReadOnlyAttribute: marks a field read-only in the editor.
namespace UnityEngine.UI.Extensions
{
    public class ReadOnlyAttribute : PropertyAttribute
    {
    }
}
