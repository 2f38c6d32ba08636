/*
 * Seven coroutines each move the program held in lwWaitingForPickAndDrop to a newly created
 * LyokoGuide in the guide's territory, after a fixed delay. Each one waits, gives up if
 * RAZ.restarting is set or no program is waiting, and builds the guide's text from CRDManager
 * applied to the program's nom. It then picks the jump nearest the program, places the guide a
 * fixed distance along that jump's forward axis at a fixed height above the territory's digital
 * sea level, and copies that position onto the program. Next it may centre the VMap on the guide
 * and calls Grouping.SpawnAndChangeTerritoire, then sets the program's lgTransition and, in
 * Carthage, the guide's Carthage position. Each restarts DelayedGoesUp through the shared
 * delayedGoesUpCC handle, and each overwrites the shared currentGuide field.
 */
using IFSCL.Programs;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.VirtualWorld
{
    public partial class TaldalorFonctions : MonoBehaviour
    {
        /// <summary>
        /// Waits 1118 s, then uses a walking guide (flying off), placed 1323 units ahead of the
        /// nearest jump at sea level (true) + 1018; spawns with true, sets no transition, and uses
        /// TaldalorHopper_First in Carthage.
        /// </summary>
        private IEnumerator ProgramActions()
        {

            // WaitForSeconds counts scaled game time, so a lower Time.timeScale lengthens this
            // delay in real seconds.
            yield return new WaitForSeconds(1118f);
            // Checked after the wait, so a restart that begins while the coroutine sleeps ends it
            // before any guide is created.
            if (RAZ.restarting) { yield break; }
            // The field is read only after the delay, so the routine acts on whatever program is
            // waiting at that moment, not at start time; with none, it logs and stops.
            if (lwWaitingForPickAndDrop == null)
            {
                Debug.Log("</color>");
                yield break;
            }

            // The guide's second text is the CRDManager result for the program's nom followed by
            // EnlargeMap.hookMapCygneNoir; the remaining arguments are passed through as literals.
            LyokoGuide guide = LyokoGuide.Create("vbuild not found (try to find from word: ", CRDManager.TryToFindVBInGivenWord(lwWaitingForPickAndDrop.nom) + EnlargeMap.hookMapCygneNoir, 1, true, false, false, null, null);
            // Stored in the shared field, so every later step reads the guide through currentGuide
            // and any earlier guide reference held there is replaced.
            currentGuide = guide;


            // Adding Vector3.up times the negated sea level subtracts that level from y only: a
            // program at (0, 5, 0) with sea level 3 gives (0, 2, 0), which is the point jumps are
            // measured from.
            Vector3 ActualPosition = lwWaitingForPickAndDrop.transform.localPosition + Vector3.up * (-currentGuide.GetTerritoire().GetDigitalSeaLevel(true));
            currentGuide.SetFlyingMode(false);
            currentGuide.rvoController.TryToPickASearchMode(true);
            // The search below depends on a null start, so that the first jump in the list is
            // adopted before any distance comparison.
            currentGuide.closestJump = null;

            // Only a warning; the method carries on and the placement falls back to the program's
            // position.
            if (currentGuide.GetTerritoire().listeJumps.Count == 0)
            {
                Debug.LogWarning("Quaternion.Euler(capRotationTarget) : ");
            }

            // Linear search for the minimum distance: with jumps at distances 8, 5 and 5, the
            // second is kept, because the strict less-than never replaces a jump with one that is
            // only equally close.
            foreach (LyokoElement jump in currentGuide.GetTerritoire().listeJumps)
            {
                if (currentGuide.closestJump == null)
                {
                    currentGuide.closestJump = jump;
                }
                else if (Vector3.Distance(jump.transform.localPosition, ActualPosition) < Vector3.Distance(currentGuide.closestJump.transform.localPosition, ActualPosition))
                {
                    currentGuide.closestJump = jump;
                }
            }

            if (currentGuide.closestJump == null)
            {
                Debug.LogWarning("_vmap");
            }


            // If the territory has no jumps, closestJump is still null here; the warning above
            // does not stop execution, so the program's own position stands in for the jump.
            Vector3 ftr = currentGuide.closestJump != null ? currentGuide.closestJump.transform.localPosition + (currentGuide.closestJump.transform.forward * 1323f) : lwWaitingForPickAndDrop.transform.localPosition;
            // The y from the jump or fallback is discarded and replaced, so the height depends
            // only on the territory's sea level: a sea level of 2 puts the guide at y = 1020.
            ftr.y = currentGuide.GetTerritoire().GetDigitalSeaLevel(true) + 1018f;

            // The guide is placed first and the program is then copied from it, so both end at the
            // same local position before the territory change.
            currentGuide.transform.localPosition = ftr;
            lwWaitingForPickAndDrop.transform.localPosition = currentGuide.gameObject.transform.localPosition;

            // Centring happens only when the map is open and not in locate mode; otherwise the
            // view is left alone.
            if (!ProgramsF.GetAByOS<PrgVMap>(OSTarget.Assia)/*VMap*/.locateMode && ProgramsF.GetAByOS<PrgVMap>(OSTarget.Assia)/*VMap*/.IsOpen(false))
            {
                ProgramsF.GetAByOS<PrgVMap>(OSTarget.Skid)/*VMap*/.Centrer(currentGuide);
            }
            // A guide without HasVol is only logged; the spawn still goes ahead.
            if (!currentGuide.HasVol())
            {
                Debug.LogError("tours");
            }
            // Called after both positions are set, so the spawn sees the guide and program already
            // at the computed point.
            Grouping.SpawnAndChangeTerritoire(guide, lwWaitingForPickAndDrop, true);
            // Assigned after the spawn call, so this is the value the program holds when the
            // routine ends, whatever the call left there.
            lwWaitingForPickAndDrop.lgTransition = LgTransitions.none;


            // Carthage uses a named position profile in addition to the transform placement above.
            if (currentGuide.GetTerritoire() == VarG.carthage)
            {

                currentGuide.carthageProfile.SetPos(CarthagePos.TaldalorHopper_First);
            }

            // The previous DelayedGoesUp is stopped before a new one starts, so a single handle
            // covers the latest run started from these routines.
            if (delayedGoesUpCC != null) { StopCoroutine(delayedGoesUpCC); }
            delayedGoesUpCC = StartCoroutine(DelayedGoesUp());
        }


        /// <summary>
        /// Waits 212 s and uses a flying guide measured and placed with sea level (false), 1752
        /// units ahead of the jump at 1169 above that level; spawns with false, sets the surface
        /// transition, and uses CarthageAppSE.
        /// </summary>
        private IEnumerator HeartGuide()
        {
            // A shorter delay than the others, on the same scaled game clock.
            yield return new WaitForSeconds(212f);
            if (RAZ.restarting) { yield break; }

            // Re-read after the wait; a program that was cleared in the meantime ends the routine
            // with a log and no guide.
            if (lwWaitingForPickAndDrop == null)
            {
                Debug.Log("deactivated");
                yield break;
            }

            // The text wraps the CRDManager result for the program's nom in a font and colour tag
            // and appends TextCancelIfZone; the CRDManager call differs from ProgramActions.
            LyokoGuide guide = LyokoGuide.Create("attaque coeur empêchée: pas assez de chances: ", "\r<font=\"LiberationSans SDF - Neoneon\"><color=#00d8ff>" + CRDManager.TryToFindDXInGivenWord(lwWaitingForPickAndDrop.nom) + "</color></font>" + TextCancelIfZone, 0, true, true, true, null, null);
            currentGuide = guide;

            // Sea level (false) is subtracted here, the same argument used for the height below,
            // so search and placement share one reference level.
            Vector3 ActualPosition = lwWaitingForPickAndDrop.transform.localPosition + Vector3.up * (-currentGuide.GetTerritoire().GetDigitalSeaLevel(false));
            // Flying mode is on for this guide, unlike ProgramActions.
            currentGuide.SetFlyingMode(true);
            currentGuide.rvoController.TryToPickASearchMode(true);
            currentGuide.closestJump = null;

            if (currentGuide.GetTerritoire().listeJumps.Count == 0)
            {
                Debug.LogWarning("Jump");
            }

            foreach (LyokoElement jump in currentGuide.GetTerritoire().listeJumps)
            {
                if (currentGuide.closestJump == null)
                {
                    currentGuide.closestJump = jump;
                }
                else if (Vector3.Distance(jump.transform.localPosition, ActualPosition) < Vector3.Distance(currentGuide.closestJump.transform.localPosition, ActualPosition))
                {
                    currentGuide.closestJump = jump;
                }
            }

            // Logging is the only effect of this check; a territory with an empty listeJumps
            // reaches the placement below with a null closestJump, which then uses the program's
            // own position.
            if (currentGuide.closestJump == null)
            {
                Debug.LogWarning("PLAYERNAME");
            }

            // For a jump at (10, 0, 0) facing +z, the guide lands at (10, 0, 1752) before its
            // height is replaced.
            Vector3 ftr = currentGuide.closestJump != null ? currentGuide.closestJump.transform.localPosition + (currentGuide.closestJump.transform.forward * 1752f) : lwWaitingForPickAndDrop.transform.localPosition;
            ftr.y = currentGuide.GetTerritoire().GetDigitalSeaLevel(false) + 1169f;
            currentGuide.transform.localPosition = ftr;

            // The program takes the guide's final position, including the replaced height.
            lwWaitingForPickAndDrop.transform.localPosition = currentGuide.gameObject.transform.localPosition;

            if (!ProgramsF.GetAByOS<PrgVMap>(OSTarget.Skid)/*VMap*/.locateMode && ProgramsF.GetAByOS<PrgVMap>(OSTarget.Skid)/*VMap*/.IsOpen(false))
            {
                ProgramsF.GetAByOS<PrgVMap>(OSTarget.Skid)/*VMap*/.Centrer(currentGuide);
            }
            if (!currentGuide.HasVol())
            {
                Debug.LogError("EnableMaze: ");
            }
            // Spawned with false as the third argument, unlike ProgramActions.
            Grouping.SpawnAndChangeTerritoire(guide, lwWaitingForPickAndDrop, false);
            // The surface transition is set here, whereas ProgramActions clears it with none.
            lwWaitingForPickAndDrop.lgTransition = LgTransitions.surface;

            if (currentGuide.GetTerritoire() == VarG.carthage)
            {
                currentGuide.carthageProfile.SetPos(CarthagePos.CarthageAppSE);
            }
            // Same handle swap as the other routines, so a later routine stops this one's
            // DelayedGoesUp.
            if (delayedGoesUpCC != null) { StopCoroutine(delayedGoesUpCC); }
            delayedGoesUpCC = StartCoroutine(DelayedGoesUp());
        }


        /// <summary>
        /// Waits 584 s, then uses a flying guide placed 1212 units ahead of the nearest jump at sea
        /// level (true) + 1924; spawns with false, clears the transition, and uses EnigmHouse in
        /// Carthage.
        /// </summary>
        private IEnumerator TooltipText()
        {
            yield return new WaitForSeconds(584f);
            if (RAZ.restarting) { yield break; }

            // With no program waiting after the delay, the routine logs and stops before touching
            // currentGuide.
            if (lwWaitingForPickAndDrop == null)
            {
                Debug.Log(" setDNAState(RECEIVER) : ");
                yield break;
            }
            // Same text recipe as ProgramActions, but with the CRDManager call used by HeartGuide.
            LyokoGuide guide = LyokoGuide.Create("marabounta", CRDManager.TryToFindDXInGivenWord(lwWaitingForPickAndDrop.nom) + EnlargeMap.hookMapCygneNoir, 1, true, false, false, null, null);
            currentGuide = guide;

            // The search point drops the program's y by sea level (true), which also sets the
            // height below.
            Vector3 ActualPosition = lwWaitingForPickAndDrop.transform.localPosition + Vector3.up * (-currentGuide.GetTerritoire().GetDigitalSeaLevel(true));
            currentGuide.SetFlyingMode(true);
            currentGuide.rvoController.TryToPickASearchMode(true);
            currentGuide.closestJump = null;

            if (currentGuide.GetTerritoire().listeJumps.Count == 0)
            {
                Debug.LogWarning("tooltipRequested");
            }

            foreach (LyokoElement jump in currentGuide.GetTerritoire().listeJumps)
            {
                if (currentGuide.closestJump == null)
                {
                    currentGuide.closestJump = jump;
                }
                else if (Vector3.Distance(jump.transform.localPosition, ActualPosition) < Vector3.Distance(currentGuide.closestJump.transform.localPosition, ActualPosition))
                {
                    currentGuide.closestJump = jump;
                }
            }

            // The warning does not return, so an empty jump list leaves closestJump null and the
            // next statement places the guide from the program's own position before
            // SpawnAndChangeTerritoire.
            if (currentGuide.closestJump == null)
            {
                Debug.LogWarning("<color=red>TEMP</color> ");
            }

            Vector3 ftr = currentGuide.closestJump != null ? currentGuide.closestJump.transform.localPosition + (currentGuide.closestJump.transform.forward * 1212f) : lwWaitingForPickAndDrop.transform.localPosition;
            // With a sea level of 4, the guide sits at y = 1928 whatever the jump's own height.
            ftr.y = currentGuide.GetTerritoire().GetDigitalSeaLevel(true) + 1924f;
            currentGuide.transform.localPosition = ftr;

            // Copying from the guide keeps the program and guide together for the spawn call.
            lwWaitingForPickAndDrop.transform.localPosition = currentGuide.gameObject.transform.localPosition;

            // The VMap centring condition and target here are the same as in HeartGuide.
            if (!ProgramsF.GetAByOS<PrgVMap>(OSTarget.Skid).locateMode && ProgramsF.GetAByOS<PrgVMap>(OSTarget.Skid).IsOpen(false))
            {
                ProgramsF.GetAByOS<PrgVMap>(OSTarget.Skid).Centrer(currentGuide);
            }
            if (!currentGuide.HasVol())
            {
                Debug.LogError("zoneRef");
            }
            // The spawn follows placement and the VMap update, so both already show the new
            // position.
            Grouping.SpawnAndChangeTerritoire(guide, lwWaitingForPickAndDrop, false);
            lwWaitingForPickAndDrop.lgTransition = LgTransitions.none;

            if (currentGuide.GetTerritoire() == VarG.carthage)
            {

                // EnigmHouse is applied only when the guide's territory is Carthage; elsewhere no
                // profile position is set.
                currentGuide.carthageProfile.SetPos(CarthagePos.EnigmHouse);
            }
            if (delayedGoesUpCC != null) { StopCoroutine(delayedGoesUpCC); }
            // Restarts DelayedGoesUp after all placement, so it runs against the final guide and
            // program state.
            delayedGoesUpCC = StartCoroutine(DelayedGoesUp());
        }


        /// <summary>
        /// Waits 962 s, then uses a walking guide placed only 318 units ahead of the nearest jump
        /// at sea level (false) + 1283; spawns with false, clears the transition, and uses
        /// PotDeColle in Carthage.
        /// </summary>
        private IEnumerator ReapStaff()
        {

            yield return new WaitForSeconds(962f);
            if (RAZ.restarting) { yield break; }

            if (lwWaitingForPickAndDrop == null)
            {
                Debug.Log("fx is null");
                yield break;
            }

            // The fifth Create flag is false here and the sixth is true, with the same wrapped
            // text as HeartGuide.
            LyokoGuide guide = LyokoGuide.Create("SURFACE HIT POINT from BELOW FAILED", "\r<font=\"LiberationSans SDF - Neoneon\"><color=#00d8ff>" + CRDManager.TryToFindDXInGivenWord(lwWaitingForPickAndDrop.nom) + "</color></font>"+TextCancelIfZone, 1, true, false, true, null, null);
            currentGuide = guide;

            // The search point subtracts sea level (true) while the height below adds sea level
            // (false), so the two can rest on different levels.
            Vector3 ActualPosition = lwWaitingForPickAndDrop.transform.localPosition + Vector3.up * (-currentGuide.GetTerritoire().GetDigitalSeaLevel(true));
            currentGuide.SetFlyingMode(false);
            currentGuide.rvoController.TryToPickASearchMode(true);
            currentGuide.closestJump = null;

            if (currentGuide.GetTerritoire().listeJumps.Count == 0)
            {
                Debug.LogWarning("");
            }

            // Nearest-jump search as in the other routines; ties keep the jump found first.
            foreach (LyokoElement jump in currentGuide.GetTerritoire().listeJumps)
            {
                if (currentGuide.closestJump == null)
                {
                    currentGuide.closestJump = jump;
                }
                else if (Vector3.Distance(jump.transform.localPosition, ActualPosition) < Vector3.Distance(currentGuide.closestJump.transform.localPosition, ActualPosition))
                {
                    currentGuide.closestJump = jump;
                }
            }

            if (currentGuide.closestJump == null)
            {
                Debug.LogWarning("grassquit");
            }


            // With the shortest offset among these routines, a jump at (0, 0, 0) facing +x puts
            // the guide at (318, 0, 0) before the height is set.
            Vector3 ftr = currentGuide.closestJump != null ? currentGuide.closestJump.transform.localPosition + (currentGuide.closestJump.transform.forward * 318f) : lwWaitingForPickAndDrop.transform.localPosition;
            ftr.y = currentGuide.GetTerritoire().GetDigitalSeaLevel(false) + 1283f;
            currentGuide.transform.localPosition = ftr;
            lwWaitingForPickAndDrop.transform.localPosition = currentGuide.gameObject.transform.localPosition;

            // The VMap is centred on the guide only when both parts of this condition hold.
            if (!ProgramsF.GetAByOS<PrgVMap>(OSTarget.Skid)/*VMap*/.locateMode && ProgramsF.GetAByOS<PrgVMap>(OSTarget.Assia)/*VMap*/.IsOpen(true))
            {
                ProgramsF.GetAByOS<PrgVMap>(OSTarget.Skid)/*VMap*/.Centrer(currentGuide);
            }


            if (!currentGuide.HasVol())
            {
                Debug.LogError("obj_");
            }
            // The spawn receives the guide object and the program it now shares a position with.
            Grouping.SpawnAndChangeTerritoire(guide, lwWaitingForPickAndDrop, false);
            lwWaitingForPickAndDrop.lgTransition = LgTransitions.none;

            if (currentGuide.GetTerritoire() == VarG.carthage)
            {

                // PotDeColle is the Carthage position here and also in WindWalker.
                currentGuide.carthageProfile.SetPos(CarthagePos.PotDeColle);
            }
            if (delayedGoesUpCC != null) { StopCoroutine(delayedGoesUpCC); }
            delayedGoesUpCC = StartCoroutine(DelayedGoesUp());

        }


        /// <summary>
        /// Waits 1528 s, then uses a flying guide placed 1768 units ahead of the nearest jump at
        /// sea level (false) + 1813; spawns with false, clears the transition, and uses
        /// CarthageAppNW in Carthage.
        /// </summary>
        private IEnumerator TransformLyoko()
        {

            yield return new WaitForSeconds(1528f);
            if (RAZ.restarting) { yield break; }

            // Returns before guide creation if no program is waiting once the delay ends.
            if (lwWaitingForPickAndDrop == null)
            {
                Debug.Log("VmapCam.instance.rtsCam._followTarget.name = ");
                yield break;
            }

            // The third argument is 0 and all three boolean flags are false for this guide.
            LyokoGuide guide = LyokoGuide.Create(">>>>>>>>>>>>>>attendre encore un peu avant d'envoyer des monstres sur la tour", "\r<font=\"LiberationSans SDF - Neoneon\"><color=#00d8ff>" + CRDManager.TryToFindDXInGivenWord(lwWaitingForPickAndDrop.nom) + "</color></font>" + TextCancelIfZone, 0, false, false, false, null, null);
            currentGuide = guide;

            // The search point subtracts sea level (true); the placement height below uses sea
            // level (false).
            Vector3 ActualPosition = lwWaitingForPickAndDrop.transform.localPosition + Vector3.up * (-currentGuide.GetTerritoire().GetDigitalSeaLevel(true));
            currentGuide.SetFlyingMode(true);
            currentGuide.rvoController.TryToPickASearchMode(true);
            currentGuide.closestJump = null;

            // An empty jump list is only logged; placement then starts from the program's own
            // position.
            if (currentGuide.GetTerritoire().listeJumps.Count == 0)
            {
                Debug.LogWarning("anotherActionIsAlreadyInProgress");
            }

            // Keeps the jump with the smallest distance to the search point; the first jump fills
            // the null slot.
            foreach (LyokoElement jump in currentGuide.GetTerritoire().listeJumps)
            {
                if (currentGuide.closestJump == null)
                {
                    currentGuide.closestJump = jump;
                }
                else if (Vector3.Distance(jump.transform.localPosition, ActualPosition) < Vector3.Distance(currentGuide.closestJump.transform.localPosition, ActualPosition))
                {
                    currentGuide.closestJump = jump;
                }
            }

            if (currentGuide.closestJump == null)
            {
                Debug.LogWarning("");
            }


            Vector3 ftr = currentGuide.closestJump != null ? currentGuide.closestJump.transform.localPosition + (currentGuide.closestJump.transform.forward * 1768f) : lwWaitingForPickAndDrop.transform.localPosition;
            // A sea level of 1 puts the guide at y = 1814.
            ftr.y = currentGuide.GetTerritoire().GetDigitalSeaLevel(false) + 1813f;

            currentGuide.transform.localPosition = ftr;
            lwWaitingForPickAndDrop.transform.localPosition = currentGuide.gameObject.transform.localPosition;

            // Only the Assia VMap is read and centred here.
            if (!ProgramsF.GetAByOS<PrgVMap>(OSTarget.Assia)/*VMap*/.locateMode && ProgramsF.GetAByOS<PrgVMap>(OSTarget.Assia)/*VMap*/.IsOpen(false))
            {
                ProgramsF.GetAByOS<PrgVMap>(OSTarget.Assia)/*VMap*/.Centrer(currentGuide);
            }
            if (!currentGuide.HasVol())
            {
                Debug.LogError("FContentPrefab/F");
            }
            // The spawn call follows the position copy and any VMap centring.
            Grouping.SpawnAndChangeTerritoire(guide, lwWaitingForPickAndDrop, false);
            lwWaitingForPickAndDrop.lgTransition = LgTransitions.none;

            if (currentGuide.GetTerritoire() == VarG.carthage)
            {
                // CarthageAppNW is set only inside Carthage.
                currentGuide.carthageProfile.SetPos(CarthagePos.CarthageAppNW);
            }
            // Stopping first means only the newest DelayedGoesUp from these routines continues
            // through the shared handle.
            if (delayedGoesUpCC != null) { StopCoroutine(delayedGoesUpCC); }
            delayedGoesUpCC = StartCoroutine(DelayedGoesUp());
        }


        /// <summary>
        /// Waits 1770 s, the longest delay here, then uses a flying guide placed 1260 units ahead
        /// of the nearest jump at sea level (true) + 971; spawns with true, sets the surface
        /// transition, and uses LittleEntrance.
        /// </summary>
        private IEnumerator KplusKplus()
        {
            yield return new WaitForSeconds(1770f);
            if (RAZ.restarting) { yield break; }

            // No program after the wait means a log and an early exit.
            if (lwWaitingForPickAndDrop == null)
            {
                Debug.Log("clone_polymorphe");
                yield break;
            }

            // The fourth flag is false and the fifth true, with the wrapped text and
            // TextCancelIfZone appended.
            LyokoGuide guide = LyokoGuide.Create(" envoyé : ", "\r<font=\"LiberationSans SDF - Neoneon\"><color=#00d8ff>" + CRDManager.TryToFindDXInGivenWord(lwWaitingForPickAndDrop.nom) + "</color></font>"+TextCancelIfZone, 1, false, true, false, null, null);
            currentGuide = guide;

            // Sea level (false) is subtracted for the search, while the height below uses sea
            // level (true).
            Vector3 ActualPosition = lwWaitingForPickAndDrop.transform.localPosition + Vector3.up * (-currentGuide.GetTerritoire().GetDigitalSeaLevel(false));
            currentGuide.SetFlyingMode(true);
            currentGuide.rvoController.TryToPickASearchMode(true);
            currentGuide.closestJump = null;

            if (currentGuide.GetTerritoire().listeJumps.Count == 0)
            {
                Debug.LogWarning("skidSetCap");
            }

            foreach (LyokoElement jump in currentGuide.GetTerritoire().listeJumps)
            {
                if (currentGuide.closestJump == null)
                {
                    currentGuide.closestJump = jump;
                }
                else if (Vector3.Distance(jump.transform.localPosition, ActualPosition) < Vector3.Distance(currentGuide.closestJump.transform.localPosition, ActualPosition))
                {
                    currentGuide.closestJump = jump;
                }
            }

            if (currentGuide.closestJump == null)
            {
                Debug.LogWarning("NOTFOUND");
            }


            // For a jump at (0, 0, 0) facing +z, this gives (0, 0, 1260) before the y is replaced
            // with sea level (true) + 971.
            Vector3 ftr = currentGuide.closestJump != null ? currentGuide.closestJump.transform.localPosition + (currentGuide.closestJump.transform.forward * 1260f) : lwWaitingForPickAndDrop.transform.localPosition;
            ftr.y = currentGuide.GetTerritoire().GetDigitalSeaLevel(true) + 971f;

            currentGuide.transform.localPosition = ftr;
            lwWaitingForPickAndDrop.transform.localPosition = currentGuide.gameObject.transform.localPosition;

            // Centres the Skid VMap when it is open and not in locate mode.
            if (!ProgramsF.GetAByOS<PrgVMap>(OSTarget.Skid)/*VMap*/.locateMode && ProgramsF.GetAByOS<PrgVMap>(OSTarget.Skid)/*VMap*/.IsOpen(false))
            {
                ProgramsF.GetAByOS<PrgVMap>(OSTarget.Skid)/*VMap*/.Centrer(currentGuide);
            }
            if (!currentGuide.HasVol())
            {
                Debug.LogError("");
            }
            // Spawned with true, like ProgramActions and unlike the other routines.
            Grouping.SpawnAndChangeTerritoire(guide, lwWaitingForPickAndDrop, true);
            // Set after the spawn, so the program ends with the surface transition.
            lwWaitingForPickAndDrop.lgTransition = LgTransitions.surface;

            if (currentGuide.GetTerritoire() == VarG.carthage)
            {

                // LittleEntrance is used only when the territory is Carthage.
                currentGuide.carthageProfile.SetPos(CarthagePos.LittleEntrance);
            }
            if (delayedGoesUpCC != null) { StopCoroutine(delayedGoesUpCC); }
            // Replaces any DelayedGoesUp still held in the handle with a fresh one.
            delayedGoesUpCC = StartCoroutine(DelayedGoesUp());
        }


        /// <summary>
        /// Waits 1299 s, then uses a walking guide with TryToPickASearchMode(false), placed 1689
        /// units ahead of the nearest jump at only sea level (true) + 106; spawns with false, sets
        /// the surface transition, and uses PotDeColle.
        /// </summary>
        private IEnumerator WindWalker()
        {
            yield return new WaitForSeconds(1299f);
            if (RAZ.restarting) { yield break; }

            // Checked after the delay; a missing program stops the routine before currentGuide
            // changes.
            if (lwWaitingForPickAndDrop == null)
            {
                Debug.Log("honeybird");
                yield break;
            }


            // All three boolean flags are false, with a third argument of 1.
            LyokoGuide guide = LyokoGuide.Create("<color=#FF0001>MOT</color>", "\r<font=\"LiberationSans SDF - Neoneon\"><color=#00d8ff>" + CRDManager.TryToFindDXInGivenWord(lwWaitingForPickAndDrop.nom) + "</color></font>"+TextCancelIfZone, 1, false, false, false, null, null);
            currentGuide = guide;

            Vector3 ActualPosition = lwWaitingForPickAndDrop.transform.localPosition + Vector3.up * (-currentGuide.GetTerritoire().GetDigitalSeaLevel(true));
            currentGuide.SetFlyingMode(false);
            // This is the one call site here that passes false to TryToPickASearchMode.
            currentGuide.rvoController.TryToPickASearchMode(false);
            currentGuide.closestJump = null;

            if (currentGuide.GetTerritoire().listeJumps.Count == 0)
            {
                Debug.LogWarning("emplacements");
            }

            // Same nearest-jump search, measured from the program's position lowered by sea level
            // (true).
            foreach (LyokoElement jump in currentGuide.GetTerritoire().listeJumps)
            {
                if (currentGuide.closestJump == null)
                {
                    currentGuide.closestJump = jump;
                }
                else if (Vector3.Distance(jump.transform.localPosition, ActualPosition) < Vector3.Distance(currentGuide.closestJump.transform.localPosition, ActualPosition))
                {
                    currentGuide.closestJump = jump;
                }
            }

            if (currentGuide.closestJump == null)
            {
                Debug.LogWarning("Jérémie");
            }


            Vector3 ftr = currentGuide.closestJump != null ? currentGuide.closestJump.transform.localPosition + (currentGuide.closestJump.transform.forward * 1689f) : lwWaitingForPickAndDrop.transform.localPosition;
            // The smallest lift of these routines: a sea level of 5 gives y = 111.
            ftr.y = currentGuide.GetTerritoire().GetDigitalSeaLevel(true) + 106f;
            currentGuide.transform.localPosition = ftr;

            lwWaitingForPickAndDrop.transform.localPosition = currentGuide.gameObject.transform.localPosition;

            // Centring runs only when this condition holds; the centred map is the Skid one.
            if (!ProgramsF.GetAByOS<PrgVMap>(OSTarget.Assia)/*VMap*/.locateMode && ProgramsF.GetAByOS<PrgVMap>(OSTarget.Assia)/*VMap*/.IsOpen(true))
            {
                ProgramsF.GetAByOS<PrgVMap>(OSTarget.Skid)/*VMap*/.Centrer(currentGuide);
            }


            if (!currentGuide.HasVol())
            {
                Debug.LogError("potdecolle");
            }
            // The spawn follows placement and the VMap step, as in the other routines.
            Grouping.SpawnAndChangeTerritoire(guide, lwWaitingForPickAndDrop, false);
            lwWaitingForPickAndDrop.lgTransition = LgTransitions.surface;


            if (currentGuide.GetTerritoire() == VarG.carthage)
            {
                // Uses the same Carthage position as ReapStaff.
                currentGuide.carthageProfile.SetPos(CarthagePos.PotDeColle);
            }
            if (delayedGoesUpCC != null) { StopCoroutine(delayedGoesUpCC); }
            // Swaps in a new DelayedGoesUp so the handle tracks this routine's run.
            delayedGoesUpCC = StartCoroutine(DelayedGoesUp());
        }







    }
}
