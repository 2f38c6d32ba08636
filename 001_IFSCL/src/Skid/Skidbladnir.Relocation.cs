/*
 * Coroutine that plays transition particles, waits two seconds, chooses and records the sector to
 * emerge in, teleports the linked guide beneath its sea surface, then starts the emerge
 * transition.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using IFSCL.VirtualWorld;
using IFSCL.Programs;

namespace IFSCL.Skid {
	public partial class Skidbladnir : SeaVehicle {

		IEnumerator TheRelocation2 (bool andRelocate) {
			ProgramsF.GetA_SC<PrgSkidControl>().graph.PlayTransParticles();
			yield return new WaitForSeconds(2F);

			Territoire targSec;
			// A replika sea takes priority: it is morphed first, then its first territory becomes
			// the target.
			if(linkedLGuide.GetClosestWorldSea(true, true).IsReplika()) {
				VarG.replikaParam.DoMorph(linkedLGuide.GetClosestWorldSea(true, true));
				targSec = linkedLGuide.GetClosestWorldSea(true, true).listeTerritoires[0];
			} else if(lastRegisteredSector_FromLYOKO == null || lastRegisteredSector_FromLYOKO == VarG.carthage) {
				targSec = VarG.scLyoko.GetExistingSurfaceSector(true)[0];
			}
			else {
				targSec = lastRegisteredSector_FromLYOKO;
			}
			if(targSec == null) {
				Debug.LogError("NO SECTOR FOUND (even destroyed one) TO EMERGE from");
				targSec = linkedLGuide.GetClosestWorldSea(true, true).listeTerritoires[0];
			}

			SetLastRegisteredSector(targSec);

			readyToEnterWorld = false;

			// Keeps the emerge point's x and z but sets y 10 units below the sector's digital sea
			// level.
			latestTargetPos = new Vector3(targSec.GetSkidEmergePoint().transform.position.x, targSec.GetDigitalSeaLevel(true) - 10F, targSec.GetSkidEmergePoint().transform.position.z);
			linkedLGuide.DirectTeleportSurface(targSec, latestTargetPos, false);

			// Only when andRelocate is true does the transition run through the LocOnComplete
			// coroutine, whose handle is stored in locRoutineCC.
			if(andRelocate)
				locRoutineCC = StartCoroutine(LocOnComplete(LgTransitions.skidEmergeSea, true));
			else
				DoSkidTransition(LgTransitions.skidEmergeSea);
		}
	}
}
