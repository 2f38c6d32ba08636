/*
 * Per-clip data that holds the VideoDiaryFile for a PlayableDiaryClip; PlayableDiaryMixerBehaviour
 * reads it.
 */
using IFSCL.Database;
using UnityEngine;
using UnityEngine.Playables;

namespace IFSCL.Cutscenes
{
    [System.Serializable]
    public class PlayableDiaryBehaviour : PlayableBehaviour
    {
        public VideoDiaryFile diaryFile;
    }
}
