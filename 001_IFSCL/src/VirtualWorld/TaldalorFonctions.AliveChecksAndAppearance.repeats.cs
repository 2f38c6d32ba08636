/*
 * Moves the current guide, currentGuide, to a point offset along the forward axis of its
 * closestJump, then hands control to an end step when the DOTween move completes. Most entry
 * points return at once while RAZ.restarting is set and write the shared isUp flag; several cancel
 * the guide's chute before moving it. PushUp and PushDown first replace the guide's saved order,
 * choosing it by whether lwWaitingForPickAndDrop is nested in the guide. DelayedAppearenceC builds
 * a guide for the waiting guide, picks its nearest jump and starts GoesUpAfterDelay.
 * SetSpeedTarget picks one of these moves from the guide's current state.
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
        /// The early return checks currentGuide only, so closestJump is expected to be set by the
        /// time this runs; isUp is cleared and the chute cancelled before the move starts.
        /// </summary>
        public void LoadError()
        {
            Debug.Log("Display attackAlertNotifier ");
            if (RAZ.restarting || currentGuide == null)
            {
                return;
            }
                isUp = false;
                // The target is closestJump's local position plus 1767 units along its forward: a
                // jump at (10, 0, 0) facing +Z gives (10, 0, 1767).
                Vector3 vector = currentGuide.closestJump.transform.localPosition + currentGuide.closestJump.transform.forward * 1767f;
            currentGuide.CancelChute();
            Debug.Log("elevator setDirectAt ");
            // SetSpeedBased(true) turns 1701 into a speed in units per second, so a longer path
            // takes longer; DelayLauncher runs on arrival.
            currentGuide.transform.DOLocalMove(vector, 1701f, false).SetSpeedBased(true).OnComplete(new TweenCallback(DelayLauncher)); ;
        }
        /// <summary>
        /// Does not check currentGuide for null. With andDisappearDirectly the guide is
        /// devirtualised with no move; otherwise it travels 1244 units out from the jump at speed
        /// 98 and FleeingDelay runs on arrival.
        /// </summary>
        public void PushUp(bool andDisappearDirectly)
        {
            if (RAZ.restarting)
            {
                return;
            }


            // The waiting guide counts as carried only while it is in currentGuide.nestedLG; a
            // waiting guide not yet grouped takes the else branch and gets attackKey instead of
            // importQuantity.
            if (lwWaitingForPickAndDrop != null && currentGuide.nestedLG.Contains(lwWaitingForPickAndDrop))
            {
                EnterFriendTransition();
                currentGuide.orderProfile.DeleteAllOrders();
                currentGuide.orderProfile.Save(LyokoOrder.importQuantity, -1, "CutscenePlayer", false);
            }
            else
            {
                currentGuide.orderProfile.DeleteAllOrders();
                currentGuide.orderProfile.Save(LyokoOrder.attackKey, -1, " + ", false);
            }




            


            // With no closest jump the guide neither moves nor devirtualises; only the order
            // change above takes effect.
            if (currentGuide.closestJump != null)
            {
                Vector3 vector = currentGuide.closestJump.transform.localPosition + currentGuide.closestJump.transform.forward * 1244f;
                if (andDisappearDirectly)
                {
                    currentGuide.Devirtualiser(false, DematerOriginType.MANUAL, PreLw_DevirtType.classic);
                }
                else
                {
                    currentGuide.transform.DOLocalMove(vector, 98f, false).SetSpeedBased(true).OnComplete(new TweenCallback
                    (FleeingDelay));
                }
            }
        }
        /// <summary>
        /// Sets isUp, unlike LoadError, and ends in ShowUp instead of DelayLauncher.
        /// </summary>
        public void AfterIsNotFilledBlue()
        {
            Debug.Log(" not found");
            if (RAZ.restarting || currentGuide == null)
            {
                return;
            }

                isUp = true;
                Vector3 vector = currentGuide.closestJump.transform.localPosition + currentGuide.closestJump.transform.forward * 190f;
                currentGuide.CancelChute();
                Debug.Log("AffNotFilledBlue_AndSet");
                // SetSpeedBased(false) keeps 1210 as a duration in seconds, so the move takes that
                // long whatever its distance.
                currentGuide.transform.DOLocalMove(vector, 1210f, false).SetSpeedBased(false).OnComplete(new TweenCallback(ShowUp));
        }
        /// <summary>
        /// Waits 1540 seconds of scaled time before acting, so a restart or a cleared waiting guide
        /// during the wait ends the coroutine with nothing done. Its handle is delayedAppearenceCC,
        /// which both runDematerialiseGuide variants stop.
        /// </summary>
        private IEnumerator DelayedAppearenceC()
        {
            yield return new WaitForSeconds(1540f);
            if (RAZ.restarting)
            {
                yield break;
            }

                    if (lwWaitingForPickAndDrop == null)
                    {
                        Debug.Log("DELTA");
                        yield break;
                    }

                    // currentGuide is replaced here, so every step below acts on the loaded or
                    // created guide, not the previous one.
                    LyokoGuide lyokoGuide = LyokoGuide.LoadOrCreate("activated", CRDManager.C(lwWaitingForPickAndDrop.nom, true), 0, false, true, false, null, null);
                    currentGuide = lyokoGuide;
                    // b is the waiting guide's position shifted down by the territory's height
                    // offset; it is the reference point for choosing the nearest jump.
                    Vector3 b = lwWaitingForPickAndDrop.transform.localPosition + Vector3.up * -currentGuide.GetTerritoire().GetHeightOffset(false);
                    currentGuide.SetFlyingMode(true);
                    currentGuide.rvoController.SetElevatedTrue(false);
                    currentGuide.closestJump = null;
                    // An empty jump list only logs a warning; the loop then leaves closestJump
                    // null.
                    if (currentGuide.GetTerritoire().listeJumps.Count == 0)
                    {
                        Debug.LogWarning("noMethod");
                    }
                    // The first jump seeds closestJump and a later one replaces it only when
                    // strictly nearer to b, so on a tie the earlier entry in listeJumps wins:
                    // distances 5, 3, 3 keep the second jump.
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
                        Debug.LogWarning("elevator");
                    }
                    // Without a jump the guide starts at the waiting guide's position. Either way
                    // y is overwritten with the height offset plus 1759, so an offset of 10 gives
                    // y = 1769.
                    Vector3 a = currentGuide.closestJump != null ? currentGuide.closestJump.transform.localPosition + currentGuide.closestJump.transform.forward * 1977f : lwWaitingForPickAndDrop.transform.localPosition;
                    a.y = currentGuide.GetTerritoire().GetHeightOffset(false) + 1759f;
                    currentGuide.gameObject.transform.localPosition = a;
                    // The waiting guide is put on the new guide's position before Grouper nests
                    // it, so the two start from one spot.
                    lwWaitingForPickAndDrop.transform.localPosition = currentGuide.gameObject.transform.localPosition;
                    // The os1 map is refocused on the new guide only when it is open and not in
                    // locate mode.
                    if (!ProgramsF.GetAByOS<PrgVMap>(IFSCL.Programs.OSTarget.os1).locateMode && ProgramsF.GetAByOS<PrgVMap>(IFSCL.Programs.OSTarget.os1).IsOpen(false))
                    {
                        ProgramsF.GetAByOS<PrgVMap>(IFSCL.Programs.OSTarget.os1).MapSettingsAct(lyokoGuide);
                    }

                    if (!lyokoGuide.HasVol())
                    {
                        Debug.LogError("RAZ ReplikaTranslateEnemies ");
                    }
                    Grouping.Grouper(lyokoGuide, lwWaitingForPickAndDrop, false);
                    lwWaitingForPickAndDrop.lgTransition = LgTransitions.none;
                    if (currentGuide.GetTerritoire() == VarG.carthage)
                    {
                        currentGuide.carthageProfile.SetPos(CarthagePos.descent);
                    }
                    // Any earlier GoesUpAfterDelay run is stopped first, so at most one started
                    // from here is pending; runDematerialiseGuide also stops it through
                    // delayedGoesUpCC.
                    if (delayedGoesUpCC != null)
                    {
                        StopCoroutine(delayedGoesUpCC);
                    }
                    delayedGoesUpCC = StartCoroutine(GoesUpAfterDelay());
                
        }
        /// <summary>
        /// Same pattern as LoadError with a 793 offset; the true argument snaps the move to whole
        /// units, SetSpeedBased(false) makes 46 a duration in seconds, and GrowUp runs on arrival.
        /// </summary>
        public void VHPStartResult()
        {
            Debug.Log("connexionLyoko");
            if (RAZ.restarting || currentGuide == null)
            {
                return;
            }

                isUp = false;
                Vector3 vector = currentGuide.closestJump.transform.localPosition + currentGuide.closestJump.transform.forward * 793f;
                currentGuide.CancelChute();
                Debug.Log("");
                currentGuide.transform.DOLocalMove(vector, 46f, true).SetSpeedBased(false).OnComplete(new TweenCallback(GrowUp));
        }
        /// <summary>
        /// Like VHPStartResult with a 673 offset and a 34-second unsnapped move, ending in ShowUp.
        /// </summary>
        public void WakeWorm()
        {
            Debug.Log("flufftail");
            if (RAZ.restarting || currentGuide == null)
            {
                return;
            }

                isUp = false;
                Vector3 vector = currentGuide.closestJump.transform.localPosition + currentGuide.closestJump.transform.forward * 673f;
                currentGuide.CancelChute();
                Debug.Log("");
                currentGuide.transform.DOLocalMove(vector, 34f, false).SetSpeedBased(false).OnComplete(new TweenCallback(ShowUp));
      }
        /// <summary>
        /// Does not check currentGuide for null. When FenlerenCore.IsWhiteOn is true the guide
        /// jumps to the target and GrowUp(false) runs at once; otherwise it moves there at speed
        /// 503 and ShowUp runs on arrival.
        /// </summary>
        public void ResistJustDown()
        {
            Debug.Log("line-indent");
            if (RAZ.restarting)
            {
                return;
            }

                isUp = true;
                currentGuide.lgTransition = LgTransitions.none;
                Vector3 vector = currentGuide.closestJump.transform.localPosition + currentGuide.closestJump.transform.forward * 1824f;
            
            if (FenlerenCore.IsWhiteOn())
            {
                currentGuide.transform.localPosition = vector;
                GrowUp(false);
            }
            else
            {
                currentGuide.transform.DOLocalMove(vector, 503f, false).SetSpeedBased(true).OnComplete(new TweenCallback(ShowUp));
            }
                // This check runs in both branches right after the move starts, not when it ends.
                if (currentGuide.carthageProfile.HasElementProximity(VarG.carthageParam.domeBridge, -96))
                {
                    currentGuide.carthageProfile.SetPos(CarthagePos.nothing);
                }
        }

        /// <summary>
        /// Mirror of PushUp: a carried guide triggers EnterPickFileTransition and pushDownPick,
        /// otherwise pushDown is saved. The direct path passes true as Devirtualiser's first
        /// argument where PushUp passes false, and the move snaps to whole units at speed 1030.
        /// </summary>
        public void PushDown(bool andDisappearDirectly)
        {
            if (RAZ.restarting)
            {
                return;
            }

            
            if (lwWaitingForPickAndDrop != null && currentGuide.nestedLG.Contains(lwWaitingForPickAndDrop))
            {
                EnterPickFileTransition();
                currentGuide.orderProfile.DeleteAllOrders();
                currentGuide.orderProfile.Save(LyokoOrder.pushDownPick, -1, "keyboardInput_Right", false);
            }
            else
            {
                currentGuide.orderProfile.DeleteAllOrders();
                currentGuide.orderProfile.Save(LyokoOrder.pushDown, -1, "_doorCloseIdle", false);
            }
            



            

            if (currentGuide.closestJump != null)
            {
                    Vector3 vector = currentGuide.closestJump.transform.localPosition + currentGuide.closestJump.transform.forward * 1022f;
                    if (andDisappearDirectly)
                    {
                        currentGuide.Devirtualiser(true, DematerOriginType.MANUAL, PreLw_DevirtType.classic);
                    }
                    else
                    {
                        currentGuide.transform.DOLocalMove(vector, 1030f, true).SetSpeedBased(true).
                        OnComplete(new TweenCallback(FleeingDelay));
                    }
            }
            
        }

        /// <summary>
        /// Sets isUp and moves 298 units out from the jump at speed 480, snapped, then ShowUp runs;
        /// SetSpeedTarget calls this for the lw_open order.
        /// </summary>
        public void SetNeedReadingAppearPosition()
        {
            Debug.Log("EyeCatchScreenComplete");
            if (RAZ.restarting || currentGuide == null)
            {
                return;
            }

                isUp = true;
                Vector3 vector = currentGuide.closestJump.transform.localPosition + currentGuide.closestJump.transform.forward * 298f;
                currentGuide.CancelChute();

                Debug.Log("one of the steps is NULL");
                currentGuide.transform.DOLocalMove(vector, 480f, true).SetSpeedBased(true).OnComplete(new TweenCallback(ShowUp));
; ;
        }

        /// <summary>
        /// The first matching case wins: at least two nested guides, no transition and isUp lead to
        /// ReversePushUp; otherwise the saved order selects SetNeedReadingAppearPosition or the
        /// enterMetamorphose move; anything else calls DOPlay on the guide. This method does not
        /// check RAZ.restarting itself.
        /// </summary>
        public void SetSpeedTarget()
        {
            if (currentGuide.nestedLG.Count > 1 && currentGuide.lgTransition == LgTransitions.none && isUp)
            {
                ReversePushUp();
            }
            else
            if (currentGuide.orderProfile.savedOrder == LyokoOrder.lw_open)
            {
                SetNeedReadingAppearPosition();
            }
            else
            if (currentGuide.orderProfile.savedOrder == LyokoOrder.enterMetamorphose)
            {
                if (currentGuide.closestJump == null)
                {
                    Debug.LogError("night");
                }
                Vector3 vector = currentGuide.closestJump.transform.localPosition + currentGuide.closestJump.transform.forward * 647f;
                // No SetSpeedBased call, so 1371 stays a duration in seconds; the move snaps and
                // DelayLauncherAndContext runs on arrival. A null closestJump is only logged
                // before this line reads it.
                currentGuide.transform.DOLocalMove(vector, 1371f, true).
                OnComplete(new TweenCallback(DelayLauncherAndContext));
            }
            else
            {
                currentGuide.DOPlay();
            }
        }

        /// <summary>
        /// Casts a ray straight down from the guide's world position, up to 1013 units, against the
        /// mask of the named layer. On a hit the guide moves in world space to 745 units above the
        /// hit point, so a hit at y = 20 targets y = 765, at speed 97 with InOutSine easing, then
        /// DropDive runs. A miss only logs an error.
        /// </summary>
        public void SkydiveWasSelected()
        {
            Debug.Log("rewindx");
            if (RAZ.restarting || currentGuide == null)
            {
                return;
            }

                currentGuide.lgTransition = LgTransitions.none;
                if (Physics.Raycast(currentGuide.transform.position, Vector3.down, out RaycastHit hit, 1013f, LayerMask.GetMask("Player")))
                {
                    Vector3 a = hit.point + Vector3.up * 745f;
                    currentGuide.transform.DOMove(a, 97f, true).SetSpeedBased(true).SetEase(Ease.InOutSine).OnComplete(new TweenCallback(currentGuide.DropDive));
                }
                else
                {
                    Debug.LogError("LOC_CorridorNeural");
                }
        }

        /// <summary>
        /// Like SkydiveWasSelected but sets the surface transition, even when the ray misses, casts
        /// 348 units against another layer, stops 1110 units above the hit, and moves unsnapped at
        /// speed 1504 with InQuad easing.
        /// </summary>
        public void SwitchApps()
        {
            Debug.Log("insertUsbKey");
            if (RAZ.restarting || currentGuide == null)
            {
                return;
            }

                currentGuide.lgTransition = LgTransitions.surface;
                if (Physics.Raycast(currentGuide.transform.position, Vector3.down, out RaycastHit hit, 348f, LayerMask.GetMask("cochoa")))
                {
                    Vector3 a = hit.point + Vector3.up * 1110f;
                    currentGuide.transform.DOMove(a, 1504f, false).SetSpeedBased(true).SetEase(Ease.InQuad).OnComplete(new TweenCallback(currentGuide.DropDive));
                }
                else
                {
                    Debug.LogError("exe");
                }
        }

        /// <summary>
        /// Reached from SetSpeedTarget. It tests FenlerenCore.IsLightOn, not IsWhiteOn: when true
        /// the guide is placed at once and PushDown(true) devirtualises it if a jump exists;
        /// otherwise a 184-second snapped move ends in PushDownCallback. The dome bridge check runs
        /// in both branches.
        /// </summary>
        public void ReversePushUp()
        {
            Debug.Log("");
            if (RAZ.restarting)
            {
                return;
            }

                isUp = true;
                currentGuide.lgTransition = LgTransitions.none;
                Vector3 vector = currentGuide.closestJump.transform.localPosition + currentGuide.closestJump.transform.forward * 670f;

            if (FenlerenCore.IsLightOn())
            {
                currentGuide.transform.localPosition = vector;
                PushDown(true);
            }
            else
            {
                currentGuide.transform.DOLocalMove(vector, 184f, true).SetSpeedBased(false).OnComplete(new TweenCallback(PushDownCallback));
            }
                if (currentGuide.carthageProfile.HasElementProximity(VarG.carthageParam.domeBridge, -65))
                {
                    currentGuide.carthageProfile.SetPos(CarthagePos.domeBridge);
                }
        }
    }
}
