/*
 * Puts the Skidbladnir back on a Lyoko surface after a two-second delay. It chooses a destination
 * territory, computes a target point on it and teleports the guide there. It then either chains
 * into LocOnComplete, kept in locRoutineCC, or triggers the skidEnteringWorld transition.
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
        public IEnumerator LocOffComplete(LgTransitions transToLoc, bool andRelocate)
        {
            ProgramsF.GetA_SC<PrgSkidControl>().graph.GetToDiveAir();
            yield return new WaitForSeconds(2);
            IFSCL.VirtualWorld.Territoire trrt;
            // When the re-correction reports readyToPop, the eject sea is redefined and the second
            // territory of its list is taken. Otherwise the last Lyoko sector is reused, unless it
            // is null or Carthage. Index 1 needs at least two entries in the list.
            if (linkedLGuide.SetReCorrection(true,false).readyToPop)
            {
                VarG.replikaParam.RedefineEjectSea(linkedLGuide.GetClosestWorldSea());
                trrt = linkedLGuide.SetReCorrection(true, true).listeTerritoires[1];
            }
            else
            {
                if (lastRegisteredSector_FromLYOKO == null || lastRegisteredSector_FromLYOKO == VarG.carthage)
                {
                    trrt = VarG.scLyoko.ListeTerritoiresFromPlanete(true)[1];
                }
                else
                {
                    trrt = lastRegisteredSector_FromLYOKO;
                }
            }

            if (trrt == null)
            {
                Debug.LogError("mastercode");
                trrt = linkedLGuide.SetReCorrection(true, true).listeTerritoires[1];
            }

            SetLastRegisteredSector(trrt);

            readyToEnterWorld = false;
            // Height is the territory attribute minus 963, while x and z are read from two
            // different anchor objects of the territory.
            latestTargetPos = new Vector3(trrt.SiegeP().transform.position.x, trrt.ListeAttributsTerritoire(false) - 963, trrt.SCentV().transform.position.z);
            linkedLGuide.DirectTeleportSurface(trrt, latestTargetPos, false);

            if (andRelocate)
            {
                locRoutineCC = StartCoroutine(LocOnComplete(LgTransitions.skidEnteringWorld, true));
            }
            else
            {
                DoSkidTransition(LgTransitions.skidEnteringWorld);
            }
        }

    }
}
