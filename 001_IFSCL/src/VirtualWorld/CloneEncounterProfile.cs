/*
 * Runs a timed transfer that raises a progress value from 0 to 1 in steps while the saving clone
 * exists and is not being destroyed. Each step reports progress to the bubble guardian graph when
 * the monster is the guide. At the end it either cancels on that graph or devirtualises the
 * monster and ends the cloning program.
 */
using IFSCL.Programs;
using IFSCL.UI;
using System.Collections;
using UnityEngine;

namespace IFSCL.VirtualWorld
{
    public class CloneEncounterProfile
    {
        [SerializeField] float progressSpeed = 0.025f;

        public CreatureUnique linkedCreature;

        private LyokoGuide savingClone;

        public Lex monsterLex;
        Coroutine TransferCC;
        IEnumerator Transfer() 
        {
            float dataSent = 0;

            // At 0.025 per step with a 0.1 s wait, the loop takes 40 steps, about 4 seconds,
            // unless the clone disappears first.
            while (dataSent < 1)
            {
                if (savingClone == null || savingClone.status == VirtualBuildStatus.inDestruction || savingClone.status == VirtualBuildStatus.notCreated)
                {
                    yield break;
                }
                
                dataSent += progressSpeed;
                // Clamps the value so the graph never receives more than 1.
                if (dataSent > 1) dataSent = 1;

                if (monsterLex == Lex.LYOK_GUISP_GUIDE) ProgramsF.GetA_SC<PrgBubbleGuardian>().graph.OnLiberateStep(dataSent);
                yield return new WaitForSeconds(0.1f);
            }


            // The clone is checked again because it can be destroyed during the final wait after
            // the last step.
            if (savingClone == null || savingClone.status == VirtualBuildStatus.inDestruction || savingClone.status == VirtualBuildStatus.notCreated)
            {
                if (monsterLex == Lex.LYOK_GUISP_GUIDE) ProgramsF.GetA_SC<PrgBubbleGuardian>().graph.OnCancelLiberate();
            }
            else
            {
                LyokoGuide.GetByName(monsterLex)?.Devirtualiser();
                ProgramsF.GetAByOS<PrgClonageLG>(OSTarget.SC).EndClone();
            }
            
        }
    }
}
