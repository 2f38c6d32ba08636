// Stand-in for Unity's UnityEngine.Timeline.ControlPlayableAsset: a control clip naming the scene object it drives.
using UnityEngine.Playables;

namespace UnityEngine.Timeline
{
    public class ControlPlayableAsset : PlayableAsset
    {
        public ExposedReference<GameObject> sourceGameObject;

        public override Playable CreatePlayable(PlayableGraph graph, GameObject go)
        {
            return Playable.Create(graph);
        }
    }
}
