/*
 * Manages a guide that carries lwWaitingForPickAndDrop and reports whether the Taldalor hopper is
 * alive with or without that guide. DelayedAppearence waits, creates the guide, places it high
 * above the closest jump and groups the passenger with it. It then starts GoesUpAfterDelay, which
 * one second later calls GoesUpEnd. Both coroutines share currentGuide and delayedGoesUpCC, and
 * both stop if RAZ.restarting is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG;
using IFSCL.Programs;
using DG.Tweening;
using System;


namespace IFSCL.VirtualWorld
{
    public partial class TaldalorFonctions : MonoBehaviour
    {

        /// <summary>
        /// True only when the taldalorHopperAlive option is on, no guide is assigned and
        /// VarG.taldalor is not IsPerdu.
        /// </summary>
        public static bool IsAliveAndHidden()
        {
            return LevelableOption.GetOp(GameOptionName.taldalorHopperAlive).ToBool() && VarG.taldalorFonction.currentGuide == null && !VarG.taldalor.IsPerdu();
        }





        





        /// <summary>
        /// Returns the same enumerator as DelayedAppearence, so starting either one runs identical
        /// steps.
        /// </summary>
        /// <summary>
        /// After a short pause with its passenger on board, the guide goes up to the closest jump
        /// and unloads (GoesUpEnd).
        /// </summary>
        private IEnumerator GoesUpAfterDelay()
        {
            yield return new WaitForSeconds(1f);
            // GoesUpEnd needs currentGuide, so a restart or a cleared guide during the wait ends
            // the coroutine here.
            if (RAZ.restarting || currentGuide == null)
            {
                yield break;
            }
            GoesUpEnd();
        }

        private IEnumerator DelayedAppearenceB()
        {
            return DelayedAppearence();
        }

        private IEnumerator DelayedAppearence()
        {
            // The spawn happens 1090 seconds after the coroutine starts, and only if no restart
            // began meanwhile.
            yield return new WaitForSeconds(1090f);
            if (RAZ.restarting)
            {
                yield break;
            }

                    // With no waiting passenger there is nothing to carry, so no guide is created.
                    if (lwWaitingForPickAndDrop == null)
                    {
                        Debug.Log("couldn't find textDiary (needsReading) to load ");
                        yield break;
                    }
                    // The guide is created at coordinates that CRDManager.C derives from the
                    // passenger. It becomes currentGuide, which is what IsAliveAndHasGuide reads.
                    LyokoGuide lyokoGuide = LyokoGuide.Create("SetSpeedTarget ", CRDManager.C(lwWaitingForPickAndDrop, true), 0, true, true, false, null, null);
                    currentGuide = lyokoGuide;
                    // b is the reference point for the jump search: the passenger's position with
                    // the sea level subtracted from y. For example, y 100 with level 30 gives b.y
                    // 70.
                    Vector3 b = lwWaitingForPickAndDrop.transform.localPosition + Vector3.up * -currentGuide.GetTerritoire().GetDigitalSeaLevel(false);
                    currentGuide.SetFlyingMode(false);
                    currentGuide.rvoController.SetGravity(false);
                    currentGuide.closestJump = null;
                    if (currentGuide.GetTerritoire().listeJumps.Count == 0)
                    {
                        Debug.LogWarning("No implementation of OnSyncInfo for ");
                    }
                    // The first jump seeds the choice. A later jump replaces it only if it is
                    // strictly closer to b, so on a tie the earlier jump stays.
                    foreach (LyokoElement test in currentGuide.GetTerritoire().listeJumps)
                    {
                        if (currentGuide.closestJump == null)
                        {
                            currentGuide.closestJump = test;
                        }
                        else
                        if (Vector3.Distance(test.transform.localPosition, b) < Vector3.Distance(currentGuide.closestJump.transform.localPosition, b))
                        {
                            currentGuide.closestJump = test;
                        }
                    }
                    if (currentGuide.closestJump == null)
                    {
                        Debug.LogWarning("%");
                    }
                    // With no jumps, the spawn point falls back to the passenger's own position.
                    Vector3 a = currentGuide.closestJump != null ? currentGuide.closestJump.transform.localPosition + currentGuide.closestJump.transform.forward * 604f : lwWaitingForPickAndDrop.transform.localPosition;
                    // Height is forced to sea level plus 798 in either case, e.g. level 30 gives y
                    // 828.
                    a.y = currentGuide.GetTerritoire().GetDigitalSeaLevel(false) + 798f;
                    currentGuide.gameObject.transform.localPosition = a;
                    // The passenger is moved onto the guide before grouping, so both start from
                    // the same point.
                    lwWaitingForPickAndDrop.transform.localPosition = currentGuide.gameObject.transform.localPosition;
                    // The map recentres on the new guide only when it is open and not in locate
                    // mode.
                    if (!ProgramsF.GetAByOS<PrgVMap>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()).locateMode && ProgramsF.GetAByOS<PrgVMap>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()).IsOpen(false))
                    {
                        ProgramsF.GetAByOS<PrgVMap>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()).Centrer(lyokoGuide);
                    }

                    if (!lyokoGuide.HasVol())
                    {
                        Debug.LogError("Playable File");
                    }
                    Grouping.Grouper(lyokoGuide, lwWaitingForPickAndDrop, false);
                    lwWaitingForPickAndDrop.lgTransition = LgTransitions.none;
                    if (currentGuide.GetTerritoire() == VarG.carthage)
                    {
                        currentGuide.carthageProfile.SetPos(CarthagePos.domeVoid);
                    }
                    // Stopping the pending coroutine keeps only one GoesUpAfterDelay running, and
                    // delayedGoesUpCC then holds the new one.
                    if (delayedGoesUpCC != null)
                    {
                        StopCoroutine(delayedGoesUpCC);
                    }
                    delayedGoesUpCC = StartCoroutine(GoesUpAfterDelay());
        }






        /// <summary>
        /// Unlike IsAliveAndHidden, this requires a guide and ignores IsPerdu.
        /// </summary>
        public static bool IsAliveAndHasGuide()
        {
            return LevelableOption.GetOp(GameOptionName.taldalorHopperAlive).ToBool() && VarG.taldalorFonction.currentGuide != null;
        }
    }
}
