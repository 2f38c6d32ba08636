/*
 * Defines a Timeline clip with a default length of 1.2 seconds. When the graph is built, it turns
 * its template into an ExchangeSwitcherBehaviour playable. Its hidden fields are saved with each
 * clip.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.UI;

namespace IFSCL.Cutscenes
{
    [System.Serializable]
    [ExecuteInEditMode]
    public class ExchangeSwitcherClip : PlayableAsset
    {
        [HideInInspector]
        public CineExchange cineExchange;

        [HideInInspector] public int sentenceID = 0;
        [HideInInspector] public int sentenceIDMax = 0;
        [HideInInspector] public bool IDmaxEqualsTotalLines = false;

        [HideInInspector] public bool playAsOne = false;
        [HideInInspector] public bool doNotStopAtDialog = false;

        //  Clip Duration
        public override double duration
        {
            get
            {
                // The clip starts at this length, in seconds, when placed on a track.
                return 1.2f;
            }
        }
        
        public ExchangeSwitcherBehaviour template = new ExchangeSwitcherBehaviour();
        public override Playable CreatePlayable(PlayableGraph graph, GameObject owner)
        {
            // Create copies the template's serialized fields into a new behaviour for each
            // playable.
            var playable = ScriptPlayable<ExchangeSwitcherBehaviour>.Create(graph, template);
            return playable;
        }

    }
}
