/*
 * Moves the Skidbladnir out of the hub: it clears the hub and world entry flags, waits a second,
 * teleports the linked guide to the hub destination's exit origin and hides its map object, then
 * waits two more seconds before starting the skidLeavingHub transition.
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
        #region Skid Plombs

        IEnumerator OnWorldPlombs()
        {
            ProgramsF.GetA_SC<PrgSkidControl>().graph.PlayTransParticles();
            readyToEnterHub = false;
            readyToEnterWorld = false;
            yield return new WaitForSeconds(1);
            takeHubDestination.AnimerActivation();
            linkedLGuide.DirectTeleport(VarG.reseau, null, takeHubDestination.GetTransform_ExitOrigin().position, false);
            linkedLGuide.VmapObject.SetActive(false);
            yield return new WaitForSeconds(2);
            // A selected guide goes through LocOnComplete, whose coroutine is kept in
            // locRoutineCC; otherwise DoSkidTransition is called directly.
            if (linkedLGuide.IsSelected())
                locRoutineCC = StartCoroutine(LocOnComplete(LgTransitions.skidLeavingHub, true));
            else
                DoSkidTransition(LgTransitions.skidLeavingHub);
        }

        #endregion

    }
}
