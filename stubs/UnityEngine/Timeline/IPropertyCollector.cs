// Stand-in for Unity's UnityEngine.Timeline.IPropertyCollector (an editor preview service; the parts call none of it).
namespace UnityEngine.Timeline
{
    public interface IPropertyCollector
    {
    }
}
