// Stand-in for Unity's UnityEngine.Playables.INotification: a message sent by a marker as the time passes it.
namespace UnityEngine.Playables
{
    public interface INotification
    {
        PropertyName id { get; }
    }
}
