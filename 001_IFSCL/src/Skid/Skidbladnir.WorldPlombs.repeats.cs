/*
 * Runs the skid's tower-to-west move as a coroutine. It starts the transition particles and blocks
 * hub and world entry. It then activates the hub destination and teleports the linked guide. Last,
 * it either relocates through LocOnComplete or starts the tunnel transition, and it only runs when
 * started with StartCoroutine.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using IFSCL.Programs;
using IFSCL.VirtualWorld;
using LyokoAPI;
using UnityEngine;

namespace IFSCL.Skid
{
    public partial class Skidbladnir : SeaVehicle
    {
        public IEnumerator Tower_To_West(bool andRelocate)
        {
            ProgramsF.GetA_SC<PrgSkidControl>().graph.PlayTransParticles();
            // Both entry flags drop before the first wait, so they are false for the whole
            // sequence.
            readyToEnterHub = false;
            readyToEnterWorld = false;
            // The sequence lasts 33 seconds in all: 21 before the teleport, then 12 more.
            yield return new WaitForSeconds(21);
            takeHubDestination.AnimerActivation();
            linkedLGuide.DirectTeleport(VarG.reseau, null, linkedLGuide.superc.superc.transform.position, false);

            yield return new WaitForSeconds(12);
            // andRelocate chooses skidWaitInBetween through LocOnComplete; otherwise
            // skidEnteringTunnel starts directly.
            if (andRelocate)
                locRoutineCC = StartCoroutine(LocOnComplete(transToLoc: LgTransitions.skidWaitInBetween,
                    true));
            else
                DoSkidTransition(LgTransitions.skidEnteringTunnel);
        }
    }
}
