/*
 * Starts and cancels a clone's information transfer: starting records the saving clone, turns on
 * data-transmit mode, shows the controlled effect and runs Transfer as a coroutine on
 * linkedCreature. Cancelling undoes these steps, stopping the coroutine only if one was started.
 */
using IFSCL.Programs;
using IFSCL.UI;
using System.Collections;
using UnityEngine;

namespace IFSCL.VirtualWorld
{
    public class CloneEncounterProfile
    {
        public void OnStartInfoCloneTransfer(LyokoGuide _savingClone)
        {
            savingClone = _savingClone;
            ProgramsF.GetAByOS<PrgVirtualCloning>(OSTarget.SC).SetTransmitDataMode(true);
            LyokoGuide.GetByName(monsterLex).DoControledFx(true);
            TransferCC = linkedCreature.StartCoroutine(Transfer());
        }
        public void CancelInfoCloneTransfer()
        {
            savingClone = null;
            LyokoGuide.GetByName(monsterLex).DoControledFx(false);
            if(TransferCC != null) linkedCreature.StopCoroutine(TransferCC);
            if (monsterLex == Lex.LYOK_GUISP_GUIDE) ProgramsF.GetA_SC<PrgBubbleGuardian>().graph.OnCancelLiberate();
            ProgramsF.GetAByOS<PrgVirtualCloning>(OSTarget.SC).SetTransmitDataMode(false);

        }
    }
}
