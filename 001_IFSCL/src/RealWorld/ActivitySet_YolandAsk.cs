/*
 * Social activity whose enable and disable handlers hide and then restore the character's
 * real-world guide object; both steps are skipped when no guide exists.
 */
using IFSCL.Database;
using UnityEngine;
using DynamicTalkSequence = EVVANO.RealWorld.DynamicTalkSequence;

namespace IFSCL.RealWorld
{
    public class ActivitySet_YolandAsk : ActivitySet_Social
    {
        public Cutscenes.CutsceneCharacterSpawner yoland;
        
        public CineExchange sportsExempOk;
        public CineExchange sportsExempRefusal;

        

        public void OnEnable()
        {
            VarG.yolande.GetRealGuide()?.gameObject.SetActive(false);
        }

        public void OnDisable()
        {
            VarG.yolande.GetRealGuide()?.gameObject.SetActive(true);
        }
    }
}
