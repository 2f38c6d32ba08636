// Stand-in for Unity's UnityEngine.Playables.INotificationOptionProvider: a notification's sending options.
namespace UnityEngine.Playables
{
    public interface INotificationOptionProvider
    {
        NotificationFlags flags { get; }
    }
}
