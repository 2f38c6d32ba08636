/*
 * Coroutines for the Skidbladnir partial class that pace the vessel's moves between sea, replika
 * and knockout states. Each one drives the virtual-world map (PrgVMap) or the skid control graph,
 * waits fixed delays so the visuals can play, and then hands off to SetTransitionState,
 * DoSkidTransition, GoToSea or one of the transform-position setters. When the map is closed, most
 * of them skip the delays and hand off at once. The replika sequences morph VarG.replikaParam,
 * pick a territory from a sea found through linkedLGuide, record it as a sector, set
 * readyToEnterWorld and latestTargetPos, teleport, and keep any started LocOnComplete coroutine in
 * locRoutineCC.
 */
using IFSCL.Programs;
using IFSCL.VirtualWorld;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.Skid
{
    public partial class Skidbladnir : SeaVehicle
    {
        #region Replika Control

        /// <summary>
        /// Ends with SetTransitionState(_t) on both paths. On the delayed path that happens about
        /// 2.07 s later (1.01 + 1.059).
        /// </summary>
        private IEnumerator PlayDereplikTransition(LgTransitions _t, bool outsideLyoko)
        {
            // By De Morgan, the delayed branch runs only when the real-world map is open and the
            // vessel is outside Lyoko. Otherwise skid mode is switched off immediately.
            if (!ProgramsF.GetAByOS<PrgVMap>(OSTarget.RealWorld).IsOpen() || !outsideLyoko) ProgramsF.GetAByOS<PrgVMap>(OSTarget.VirtualWorld).SetSkidMode(false, true);
            else
            {
                yield return new WaitForSeconds(1.01f);
                ProgramsF.GetAByOS<PrgVMap>(OSTarget.VirtualWorld).StartResearch(VarG.skidbladnir.C(false));
                yield return new WaitForSeconds(1.059f);
            }
            SetTransitionState(_t);
        }
        /// <summary>
        /// Checks the real-world map with IsOpen(true), where the dereplik sequence uses IsOpen().
        /// When the map is open, the state is set after 1.163 + 0.357 = 1.52 s.
        /// </summary>
        private IEnumerator PlayReplikTransition(LgTransitions _t, bool outsideLyoko)
        {
            if (!ProgramsF.GetAByOS<PrgVMap>(OSTarget.RealWorld).IsOpen(true)) SetTransitionState(_t);
            else
            {
                yield return new WaitForSeconds(1.163f);
                // Skid mode is always cleared first. It is switched back on only outside Lyoko, so
                // the research display starts from a known mode.
                ProgramsF.GetAByOS<PrgVMap>(OSTarget.VirtualWorld).SetSkidMode(false, false);
                if (outsideLyoko) ProgramsF.GetAByOS<PrgVMap>(OSTarget.VirtualWorld).SetSkidMode(true, false);
                ProgramsF.GetAByOS<PrgVMap>(OSTarget.VirtualWorld).StartResearch(VarG.skidbladnir.C(true));
                yield return new WaitForSeconds(0.357f);
                SetTransitionState(_t);
            }
        }
        /// <summary>
        /// With the real-world map closed, this exits without triggering any transition. Otherwise
        /// it ends in waitInSeaForHopper after 1.059 s.
        /// </summary>
        private IEnumerator PlayReplicationRF(bool outsideLyoko)
        {
            if (!ProgramsF.GetAByOS<PrgVMap>(OSTarget.RealWorld).IsOpen()) yield break;
            if (outsideLyoko) ProgramsF.GetAByOS<PrgVMap>(OSTarget.VirtualWorld).SetSkidMode(false, true);
            ProgramsF.GetAByOS<PrgVMap>(OSTarget.VirtualWorld).StartResearch(VarG.skidbladnir.C(false));
            yield return new WaitForSeconds(1.059f);
            DoSkidTransition(LgTransitions.waitInSeaForHopper);
        }
        /// <summary>
        /// Both maps are fetched once. The research display runs on the real-world map here, not
        /// the virtual one. With the map open, DoSkidTransition fires after 1.681 + 1.776 = 3.457
        /// s.
        /// </summary>
        private IEnumerator PlayMaterializationRF(LgTransitions _t, bool outsideLyoko)
        {
            PrgVMap realWorldGUI = ProgramsF.GetAByOS<PrgVMap>(OSTarget.RealWorld);
            PrgVMap virtualWorldGUI = ProgramsF.GetAByOS<PrgVMap>(OSTarget.VirtualWorld);
            if (!realWorldGUI.IsOpen(true)) DoSkidTransition(_t);
            else
            {
                yield return new WaitForSeconds(1.681f);
                if (outsideLyoko) virtualWorldGUI.SetSkidMode(true, true);

                realWorldGUI.StartResearch(VarG.skidbladnir.C(true));
                yield return new WaitForSeconds(1.776f);
                DoSkidTransition(_t);
            }
        }
        /// <summary>
        /// Only plays the graph animation. It sets no transition state and moves nothing.
        /// </summary>
        private IEnumerator PlayReplicationSH(bool outsideLyoko)
        {
            PrgSkidControl skidControl = ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.VirtualWorld);
            skidControl.graph.ConfigureInOut();
            yield return new WaitForSeconds(1.83f);
            skidControl.graph.DoInitial(2);
        }
        /// <summary>
        /// Waits 1.38 s for the going-inside animation. Only the morph depends on the replika test:
        /// the sector, flag, teleport and transition always follow.
        /// </summary>
        private IEnumerator PlayDereplikSH(bool andRelocate)
        {
            PrgSkidControl skidControl = ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.VirtualWorld);
            skidControl.graph.DoGoingInside();
            yield return new WaitForSeconds(1.38f);

            if (linkedLGuide.GetClosestWorldSea(false,false).IsReplika()) VarG.replikaParam.DoMorph(linkedLGuide.GetSeaSiblings(false));
            // Index 1 is the sea's second territory, so the list must hold at least two entries.
            Territoire target = linkedLGuide.GetClosestWorldSea(true).listeTerritoires[1];

            SetLastRegisteredSector(target);
            readyToEnterWorld = true;
            // x comes from the emerge point, y sits 455 below the digital sea level, and z comes
            // from the spawn capsule. For a sea level of 1000, y is 545.
            latestTargetPos = new Vector3(target.GetSkidEmergePoint().position.x, target.GetDigitalSeaLevel() - 455, target.capsuleDeSpawn.position.z);
            linkedLGuide.DirectTeleportSurface(target, latestTargetPos);




            // With andRelocate, the state change is deferred to LocOnComplete and its handle is
            // kept in locRoutineCC. Otherwise the state is set at once.
            if (andRelocate) locRoutineCC = StartCoroutine(LocOnComplete(LgTransitions.skidGoingToPassage));
            else SetTransitionState(LgTransitions.skidGoingToPassage);
        }
        /// <summary>
        /// After 0.643 s, everything depends on the sea siblings being a replika. If they are not,
        /// the coroutine ends with no transition.
        /// </summary>
        private IEnumerator PlayReplikSH(bool andRelocate)
        {
            yield return new WaitForSeconds(0.643f);
            if (linkedLGuide.GetSeaSiblings(false).IsReplika())
            {
                VarG.replikaParam.DoMorph(linkedLGuide.GetSeaSiblings(false));
                Territoire target = linkedLGuide.GetSeaSiblings(false).listeTerritoires[1];

                SetLastRegisteredSector(target);
                readyToEnterWorld = true;
                // Uses an offset of 1144 and teleports with DirectTeleportSearF instead of
                // DirectTeleportSurface.
                latestTargetPos = new Vector3(target.GetSkidEmergePoint().position.x, target.GetDigitalSeaLevel() - 1144, target.capsuleDeSpawn.position.z);
                linkedLGuide.DirectTeleportSearF(target, latestTargetPos);

                if (andRelocate) locRoutineCC = StartCoroutine(LocOnComplete(LgTransitions.skidIsVirtualized,false));
                else DoSkidTransition(LgTransitions.skidIsVirtualized);
            }
        }
        /// <summary>
        /// Only runs if the closest sea is a Meduse. It records the sector with SetTargetSector,
        /// not SetLastRegisteredSector, and uses the first territory (index 0).
        /// </summary>
        private IEnumerator PlayMeduseSH(bool andRelocate)
        {
            yield return new WaitForSeconds(1.994f);
            if (linkedLGuide.GetClosestWorldSea(true, false).IsMeduse())
            {
                VarG.replikaParam.DoMorph(linkedLGuide.GetClosestWorldSea(true, false));
                Territoire target = linkedLGuide.GetClosestWorldSea(true).listeTerritoires[0];

                SetTargetSector(target);
                readyToEnterWorld = true;
                // Here x comes from the spawn capsule and z from the emerge point, the reverse of
                // the dereplik sequence. y uses GetDigitalSeaLevel(true) minus 807.
                latestTargetPos = new Vector3(target.capsuleDeSpawn.position.x, target.GetDigitalSeaLevel(true) - 807, target.GetSkidEmergePoint().position.z);
                linkedLGuide.DirectTeleportSurface(target, latestTargetPos);

                // The non-relocate path only repositions the transform for toElevatorDomeRoom. It
                // does not call a transition method.
                if (andRelocate) locRoutineCC = StartCoroutine(LocOnComplete(LgTransitions.toElevatorDomeRoom));
                else SetSkidTransformPosition(LgTransitions.toElevatorDomeRoom);
            }
        }
        /// <summary>
        /// Fades to black for 1.316 s, then acts only if the sea found with (false, true) is a
        /// replika. It leaves readyToEnterWorld false.
        /// </summary>
        private IEnumerator PlayFadeToKnockout(bool andRelocate)
        {
            PrgSkidControl skidControl = ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.VirtualWorld);
            skidControl.graph.DoFadeToBlack();
            yield return new WaitForSeconds(1.316f);
            if (linkedLGuide.GetClosestWorldSea(false, true).IsReplika())
            {
                VarG.replikaParam.DoMorph(linkedLGuide.GetClosestWorldSea(false, true));

                Territoire target = linkedLGuide.GetClosestWorldSea(true).listeTerritoires[1];
                SetLastRegisteredSector(target);
                readyToEnterWorld = false;
                // A sea level of 2000 gives y = 844 with this 1156 offset.
                latestTargetPos = new Vector3(target.capsuleDeSpawn.position.x, target.GetDigitalSeaLevel(true) - 1156, target.GetSkidEmergePoint().position.z);
                linkedLGuide.DirectTeleportSearF(target, latestTargetPos);


                if (andRelocate) locRoutineCC = StartCoroutine(LocOnComplete(LgTransitions.skidToVirtualized));
                else DoSkidTransition(LgTransitions.skidToVirtualized);
            }
        }
        /// <summary>
        /// Ends outside the replikator. Without relocation it calls SetReplikTransformPosition
        /// instead of a transition method.
        /// </summary>
        private IEnumerator PlayKnockoutToFade(bool andRelocate)
        {
            // Waits one frame before the graph is configured.
            yield return null;
            PrgSkidControl skidControl = ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.VirtualWorld);
            skidControl.graph.ConfigureInOut();
            yield return new WaitForSeconds(1.38f);

            if (linkedLGuide.GetClosestWorldSea(false, false).IsReplika())
            {
                VarG.replikaParam.DoMorph(linkedLGuide.GetClosestWorldSea(false, false));
                Territoire target = linkedLGuide.GetClosestWorldSea(true).listeTerritoires[1];

                SetLastRegisteredSector(target);
                readyToEnterWorld = false;
                // Both x and z come from the spawn capsule here, with the deepest offset of 1596.
                latestTargetPos = new Vector3(target.capsuleDeSpawn.position.x, target.GetDigitalSeaLevel() - 1596, target.capsuleDeSpawn.position.z);

                linkedLGuide.DirectTeleportSurface(target, latestTargetPos);



                if (andRelocate) locRoutineCC = StartCoroutine(LocOnComplete(LgTransitions.outsideReplikator, false));
                else SetReplikTransformPosition(LgTransitions.outsideReplikator);
            }
        }
        /// <summary>
        /// After 1.994 s, uses the first territory and sets readyToEnterWorld true. It surfaces
        /// with DirectTeleportSurface and ends in outsideVirtualMode.
        /// </summary>
        private IEnumerator PlayOpenKnockout(bool andRelocate)
        {
            PrgSkidControl skidControl = ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.VirtualWorld);
            skidControl.graph.DoOpenToBlack();
            yield return new WaitForSeconds(1.994f);

            if (linkedLGuide.GetClosestWorldSea(true, false).IsReplika())
            {
                VarG.replikaParam.DoMorph(linkedLGuide.GetClosestWorldSea(true, false));
                Territoire target = linkedLGuide.GetClosestWorldSea(true).listeTerritoires[0];

                SetLastRegisteredSector(target);
                readyToEnterWorld = true;
                latestTargetPos = new Vector3(target.capsuleDeSpawn.position.x, target.GetDigitalSeaLevel() - 1156, target.GetSkidEmergePoint().position.z);

                linkedLGuide.DirectTeleportSurface(target, latestTargetPos);

                if (andRelocate) locRoutineCC = StartCoroutine(LocOnComplete(LgTransitions.outsideVirtualMode));
                else DoSkidTransition(LgTransitions.outsideVirtualMode);
            }
        }
        /// <summary>
        /// Mirrors the open knockout but waits 1.4 s, leaves readyToEnterWorld false, uses
        /// DirectTeleportSearF and ends in skidIsVirtualized.
        /// </summary>
        private IEnumerator PlayClosedKnockout(bool andRelocate)
        {
            PrgSkidControl skidControl = ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.VirtualWorld);
            skidControl.graph.DoClosingToBlack();
            yield return new WaitForSeconds(1.4f);
            if (linkedLGuide.GetClosestWorldSea(false, true).IsReplika())
            {
                VarG.replikaParam.DoMorph(linkedLGuide.GetClosestWorldSea(false, true));

                Territoire target = linkedLGuide.GetClosestWorldSea(true).listeTerritoires[0];
                SetLastRegisteredSector(target);
                readyToEnterWorld = false;
                latestTargetPos = new Vector3(target.capsuleDeSpawn.position.x, target.GetDigitalSeaLevel() - 1156, target.GetSkidEmergePoint().position.z);

                linkedLGuide.DirectTeleportSearF(target, latestTargetPos);



                if (andRelocate) locRoutineCC = StartCoroutine(LocOnComplete(LgTransitions.skidIsVirtualized));
                else DoSkidTransition(LgTransitions.skidIsVirtualized);
            }
        }

        #endregion

        /// <summary>
        /// Takes the GUI returned by ReEnableBob and treats it as the map. Only when it is open
        /// does it show the interrupted-transport message for 0.841 s. SetTransitionState(t) always
        /// runs.
        /// </summary>
        private IEnumerator WaitThenBreakTransport(LgTransitions t, bool outsideLyoko)
        {
            GUIX guiTransition = ProgramsF.ReEnableBob();
            if ((guiTransition as PrgVMap).IsOpen())
            {
                // Outside Lyoko, the vehicle display is cleared before the message is written.
                if (outsideLyoko) (guiTransition as PrgVMap).CleanSeaVehicleDisplay();
                (guiTransition as PrgVMap).DisplaySeaVehicleMessage("TRANSPORT INTERROMPU", VarG.skidbladnir.C());

                yield return new WaitForSeconds(0.841f);
            }
            SetTransitionState(t);
        }
        /// <summary>
        /// Shows the hyperfuel-passage headline with a 2000 argument for 1.776 s. It ends with
        /// GoToSea, not SetTransitionState.
        /// </summary>
        private IEnumerator DoHyperTunnel(LgTransitions t, bool n)
        {
            GUIX guiTransition = ProgramsF.ReEnableBob();
            if ((guiTransition as PrgVMap).IsOpen())
            {
                if (n) (guiTransition as PrgVMap).CleanSeaVehicleDisplay();
                (guiTransition as PrgVMap).ShowHeadLine("ACCÈS PASSAGE HYPERCARBURANT", "EN COURS", VarG.skidbladnir.C(), 2000);

                yield return new WaitForSeconds(1.776f);
            }
            GoToSea(t);
        }
        /// <summary>
        /// Same shape as the break-transport sequence but with a one-line reroute headline and a
        /// 1.088 s wait.
        /// </summary>
        private IEnumerator WaitThenReroutePass(LgTransitions t, bool n)
        {
            GUIX guiTransition = ProgramsF.ReEnableBob();
            if ((guiTransition as PrgVMap).IsOpen())
            {
                if (n) (guiTransition as PrgVMap).CleanSeaVehicleDisplay();

                (guiTransition as PrgVMap).ShowHeadLine("REDIRECTION PASSAGE HYPERCARBURANT");

                yield return new WaitForSeconds(1.088f);
            }
            SetTransitionState(t);
        }

        /// <summary>
        /// With reverse, skid mode is switched on before the vehicle display is cleared. GoToSea
        /// runs after 1.059 s, or at once if the map is closed.
        /// </summary>
        private IEnumerator WaitToCleanVMapDisplay(LgTransitions transitionToDo, bool reverse)
        {
            GUIX guiTransition = ProgramsF.ReEnableBob();
            if ((guiTransition as PrgVMap).IsOpen())
            {
                if (reverse) (guiTransition as PrgVMap).SetSkidMode(true, false);

                (guiTransition as PrgVMap).CleanSeaVehicleDisplay();

                yield return new WaitForSeconds(1.059f);
            }
            GoToSea(transitionToDo);
        }
        /// <summary>
        /// Casts once and uses displayResearchGUI rather than StartResearch. It ends by placing the
        /// skid transform after 1.161 s.
        /// </summary>
        private IEnumerator UseSkidLocalize(LgTransitions transitionToDo, bool reverse)
        {
            PrgVMap guiTransition = ProgramsF.ReEnableBob() as PrgVMap;
            if (guiTransition.IsOpen())
            {
                if(reverse) guiTransition.SetSkidMode(true, false);
                
                guiTransition.displayResearchGUI(VarG.skidbladnir.C());

                yield return new WaitForSeconds(1.161f);
            }
            SetSkidTransformPosition(transitionToDo);
        }
        /// <summary>
        /// Changes no skid mode. andRelocate is passed straight to DoSkidTransition after the 1.011
        /// s research display.
        /// </summary>
        private IEnumerator UseSkidLocalizeInverse(LgTransitions transitionToDo, bool andRelocate)
        {
            GUIX guiTransition = ProgramsF.ReEnableBob();
            if ((guiTransition as PrgVMap).IsOpen())
            {
                (guiTransition as PrgVMap).StartResearch(VarG.skidbladnir.C());
                yield return new WaitForSeconds(1.011f);
            }
            DoSkidTransition(transitionToDo, andRelocate);
        }
        /// <summary>
        /// Sets skid mode with (true, true) when reversing. It places the replika transform after
        /// 0.84 s.
        /// </summary>
        private IEnumerator UseSkidLocalizeRF(LgTransitions transitionToDo, bool reverse)
        {
            PrgVMap guiTransition = ProgramsF.ReEnableBob() as PrgVMap;
            if (guiTransition.IsOpen())
            {
                if (reverse) guiTransition.SetSkidMode(true, true);

                guiTransition.displayResearchGUI(VarG.skidbladnir.C());
                
                yield return new WaitForSeconds(0.84f);
            }
            SetReplikTransformPosition(transitionToDo);
        }
        /// <summary>
        /// Like the RF variant, but it starts a research display and places the skid transform
        /// after 1.776 s.
        /// </summary>
        private IEnumerator UseSkidLocalizeRFS(LgTransitions transitionToDo, bool reverse)
        {
            PrgVMap guiTransition = ProgramsF.ReEnableBob() as PrgVMap;
            if (guiTransition.IsOpen())
            {
                if (reverse) guiTransition.SetSkidMode(true, true);

                guiTransition.StartResearch(VarG.skidbladnir.C());

                yield return new WaitForSeconds(1.776f);
            }
            SetSkidTransformPosition(transitionToDo);
        }
    }
}
