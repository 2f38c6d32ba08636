/*
 * Coroutine that plays transition particles, waits two seconds, moves the linked guide to its exit
 * origin, then either restarts itself or begins the leaving-world transition.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using IFSCL.Programs;
using IFSCL.VirtualWorld;

namespace IFSCL.Skid
{
    public partial class Skidbladnir : SeaVehicle
    {
        public IEnumerator LocOnComplete(LgTransitions transToLoc, bool andRelocate)
        {
            ProgramsF.GetA_SC<PrgSkidControl>().graph.PlayTransParticles();
            // The teleport below runs only after this two-second pause.
            yield return new WaitForSeconds(2.0f);


            linkedLGuide.DirectTeleport(VarG.reseau, null, linkedLGuide.GetSuperc().GetTransform_ExitOrigin().position, false);

            if (andRelocate)
            {
                // The new run's handle goes in locRoutineCC.
                locRoutineCC = StartCoroutine(LocOnComplete(LgTransitions.skidLeavingWorld, true));
            }
            else
            {
                DoSkidTransition(LgTransitions.skidLeavingWorld);
            }
        }


    }
}
