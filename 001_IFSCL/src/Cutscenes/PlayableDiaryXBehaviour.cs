/*
 * Per-clip data for PlayableDiaryXClip that holds the resolved VideoDiaryFile. OnPlayableCreate
 * does nothing.
 */
using IFSCL.Database;
using UnityEngine;
using UnityEngine.Playables;

namespace IFSCL.Cutscenes
{
    [System.Serializable]
    public class PlayableDiaryXBehaviour : PlayableBehaviour
    {
        public VideoDiaryFile diaryFile;
        
        public override void OnPlayableCreate(Playable playable)
        {
        }
    }
}
