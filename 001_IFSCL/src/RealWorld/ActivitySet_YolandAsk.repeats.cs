/*
 * Answers a sports exemption request from yoland's activity: when KadicAgenda reports medical
 * checkup time, sportsExempOk plays on yoland's character, otherwise sportsExempRefusal, both
 * through CallCEX_NoRU.
 */
using IFSCL.Database;
using UnityEngine;
using DynamicTalkSequence = EVVANO.RealWorld.DynamicTalkSequence;

namespace IFSCL.RealWorld
{
    public class ActivitySet_YolandAsk : ActivitySet_Social
    {
        public void TrySportExemption()
        {
            if (KadicAgenda.IsTimeForType(KadicAgenda.KAgendaType.medicalCheckup))
            {
                DynamicTalkSequence.CallCEX_NoRU(yoland.character, sportsExempOk);
            } 
            else
            {
                DynamicTalkSequence.CallCEX_NoRU(yoland.character, sportsExempRefusal);
            }
        }
    }
}
