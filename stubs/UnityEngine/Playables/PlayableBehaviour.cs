// Stand-in for Unity's UnityEngine.Playables.PlayableBehaviour: the overridable steps of a script playable.
namespace UnityEngine.Playables
{
    /// <summary>
    /// PrepareFrame cannot be overridden here; Unity's class also offers it.
    /// </summary>
    public abstract class PlayableBehaviour
    {
        public virtual void OnGraphStart(Playable playable)
        {
        }

        public virtual void OnGraphStop(Playable playable)
        {
        }

        public virtual void OnPlayableCreate(Playable playable)
        {
        }

        public virtual void OnPlayableDestroy(Playable playable)
        {
        }

        public virtual void OnBehaviourPlay(Playable playable, FrameData info)
        {
        }

        public virtual void OnBehaviourPause(Playable playable, FrameData info)
        {
        }

        public virtual void ProcessFrame(Playable playable, FrameData info, object playerData)
        {
        }
    }
}
