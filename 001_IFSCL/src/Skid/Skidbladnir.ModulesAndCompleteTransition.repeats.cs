/*
 * Finishes a Skidbladnir entry into a world. It sets its propulsion modules, waits until the
 * vehicle is nearly level and plays the transition effects. It then surfaces the vehicle on the
 * closest world sea and hands over to relocation or to the garage transition before completing.
 */
namespace IFSCL.Skid
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using IFSCL.Programs;
    using IFSCL.Save;
    using IFSCL.UI;
    using IFSCL.VirtualWorld;
    using Pathfinding;
    using TMPro;
    using UnityEngine;
    using UnityEngine.Events;
    using UnityEngine.EventSystems;
    using Object = UnityEngine.Object;

    public partial class Skidbladnir : SeaVehicle
    {
        private IEnumerator EntrerContinuity(bool andRelocate)
        {
            UseModule(mainAxis, true);
            UseModule(propulsors, true);
            UseModule(retroBrakes, false);

            // Euler angles run from 0 to 360, so values above 180 are shifted to a signed range.
            // 350° becomes −10°, which passes the ±10° test below, while 345° becomes −15° and
            // keeps the loop waiting each physics step.
            Vector3 rotation = transform.localEulerAngles;
            if (rotation.x > 180f)
                rotation.x -= 360f;
            if (rotation.y > 180f)
                rotation.y -= 360f;
            while (rotation.x > 10f || rotation.x < -10f || rotation.y > 10f || rotation.y < -10f)
            {
                yield return new WaitForFixedUpdate();
                rotation = transform.localEulerAngles;
                if (rotation.x > 180f)
                    rotation.x -= 360f;
                if (rotation.y > 180f)
                    rotation.y -= 360f;
            }
            ProgramsF.GetA_SC<PrgSkidControl>().graph.PlayTransParticles();

            UpdateCamouflage(LgTransitions.skidEnteringWorld);
            yield return new WaitForSeconds(0.7F);
            linkedLGuide.VmapObject.SetActive(true);
            linkedLGuide.DirectTeleportSurface(linkedLGuide.GetClosestWorldSea(false, true), linkedLGuide.GetClosestWorldSea(false, true).worldOrigin.position);
            linkedLGuide.lgTransition = LgTransitions.none;
            if (andRelocate)
                locRoutineCC = StartCoroutine(LocOnComplete(LgTransitions.skidEnteringWorld, true));
            else
                DoSkidTransition(LgTransitions.skidGoingToGarageOnEnter);
            // CompleteSkidTransition runs half a second after the next transition or relocation
            // has been started.
            yield return new WaitForSeconds(0.5F);
            CompleteSkidTransition();
        }
}
}
