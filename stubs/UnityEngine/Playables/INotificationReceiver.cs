// Stand-in for Unity's UnityEngine.Playables.INotificationReceiver: a component that is sent the markers' notifications.
namespace UnityEngine.Playables
{
    public interface INotificationReceiver
    {
        void OnNotify(Playable origin, INotification notification, object context);
    }
}
