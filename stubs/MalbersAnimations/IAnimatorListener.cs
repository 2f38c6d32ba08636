// Stand-in for the Malbers Animations package's MalbersAnimations.IAnimatorListener: receives messages sent from animator states.
namespace MalbersAnimations
{
    public interface IAnimatorListener
    {
        void OnAnimatorBehaviourMessage(string message, object value);
    }
}
