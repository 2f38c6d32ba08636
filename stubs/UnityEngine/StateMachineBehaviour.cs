// Stand-in for Unity's UnityEngine.StateMachineBehaviour: the callbacks of an animator state. Nothing animates
// in the stand-in, so no state is entered or left and these are never called by it.
namespace UnityEngine
{
    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }
}
