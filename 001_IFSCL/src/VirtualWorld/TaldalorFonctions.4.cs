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
        /// Orders are replaced before the jump check, so even when no transfer point is known the
        /// guide keeps only this push-down order and nothing moves.
        /// </summary>
        public void PushDown(bool andDisappearDirectly)
        {
            if (RAZ.restarting)
            {
                return;
            }

            
            // The pick variant applies only when the waiting companion is already nested in the
            // guide's group; otherwise the plain push-down order is saved.
            if (lwWaitingForPickAndDrop != null && currentGuide.nestedLG.Contains(lwWaitingForPickAndDrop))
            {
                EnterPickFileTransition();
                // DeleteAllOrders runs before Save so that exactly one order stays saved for this
                // transition.
                currentGuide.orderProfile.DeleteAllOrders();
                currentGuide.orderProfile.Save(LyokoOrder.pushDownPick, -1, "keyboardInput_Right", false);
            }
            else
            {
                currentGuide.orderProfile.DeleteAllOrders();
                currentGuide.orderProfile.Save(LyokoOrder.pushDown, -1, "_doorCloseIdle", false);
            }
            



            

            // With no closest jump, neither the move nor the devirtualisation happens.
            if (currentGuide.closestJump != null)
            {
                    // The target is a point in front of the transfer point, along its forward
                    // axis, in the parent's local space.
                    Vector3 vector = currentGuide.closestJump.transform.localPosition + currentGuide.closestJump.transform.forward * 1022f;
                    if (andDisappearDirectly)
                    {
                        currentGuide.Devirtualiser(true, DematerOriginType.MANUAL, PreLw_DevirtType.classic);
                    }
                    else
                    {
                        // SetSpeedBased(true) makes 1030 a speed in units per second, not a
                        // duration, so travel time grows with distance. The true argument snaps
                        // the move to whole units.
                        currentGuide.transform.DOLocalMove(vector, 1030f, true).SetSpeedBased(true).
                        OnComplete(new TweenCallback(FleeingDelay));
                    }
            }
            
        }

        /// <summary>
        /// True only when the option says the guide is alive, no guide is currently spawned, and
        /// the guide is not IsPerdu.
        /// </summary>
        public static bool IsAliveAndHidden()
        {
            return LevelableOption.GetOp(GameOptionName.taldalorHopperAlive).ToBool() && VarG.taldalorFonction.currentGuide == null && !VarG.taldalor.IsPerdu();
        }





        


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

        public void SetSpeedTarget()
        {
            // The branches are checked in order, so a grouped guide that is up and not in a
            // transition reverses, whatever order is saved.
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
                // Without SetSpeedBased, 1371 is a duration in seconds.
                currentGuide.transform.DOLocalMove(vector, 1371f, true).
                OnComplete(new TweenCallback(DelayLauncherAndContext));
            }
            else
            {
                currentGuide.DOPlay();
            }
        }

        public void SkydiveWasSelected()
        {
            Debug.Log("rewindx");
            if (RAZ.restarting || currentGuide == null)
            {
                return;
            }

                currentGuide.lgTransition = LgTransitions.none;
                // The ray only hits colliders on the "Player" layer within 1013 units below the
                // guide. On a miss the guide does not move and DropDive is never called.
                if (Physics.Raycast(currentGuide.transform.position, Vector3.down, out RaycastHit hit, 1013f, LayerMask.GetMask("Player")))
                {
                    // The guide hovers 745 units above the hit point, and the eased move ends in
                    // DropDive.
                    Vector3 a = hit.point + Vector3.up * 745f;
                    currentGuide.transform.DOMove(a, 97f, true).SetSpeedBased(true).SetEase(Ease.InOutSine).OnComplete(new TweenCallback(currentGuide.DropDive));
                }
                else
                {
                    Debug.LogError("LOC_CorridorNeural");
                }
        }

        /// <summary>
        /// Returns the same enumerator as DelayedAppearence, so starting either one runs identical
        /// steps.
        /// </summary>
        private IEnumerator DelayedAppearenceB()
        {
            return DelayedAppearence();
        }

        private IEnumerator DelayedAppearence()
        {
            // WaitForSeconds uses scaled time, so pausing or slowing timeScale lengthens this
            // wait.
            yield return new WaitForSeconds(1090f);
            if (RAZ.restarting)
            {
                yield break;
            }

                    // The guide is only spawned if a companion is still waiting after the delay.
                    if (lwWaitingForPickAndDrop == null)
                    {
                        Debug.Log("couldn't find textDiary (needsReading) to load ");
                        yield break;
                    }
                    LyokoGuide lyokoGuide = LyokoGuide.LoadOrCreate("SetSpeedTarget ", CRDManager.OS(lwWaitingForPickAndDrop.nom, IFSCL.Programs.OSTarget.os2), 0, true, true, false, null, null);
                    currentGuide = lyokoGuide;
                    // The search point is the companion's position lowered by the territory's
                    // height offset, so the distances are compared at jump level.
                    Vector3 b = lwWaitingForPickAndDrop.transform.localPosition + Vector3.up * -currentGuide.GetTerritoire().GetHeightOffset(true);
                    currentGuide.SetFlyingMode(false);
                    currentGuide.rvoController.SetElevatedTrue(true);
                    currentGuide.closestJump = null;
                    if (currentGuide.GetTerritoire().listeJumps.Count == 0)
                    {
                        Debug.LogWarning("No implementation of OnSyncInfo for ");
                    }
                    // The first jump is taken, then it is replaced only by a strictly closer one,
                    // so on a tie the earlier jump in the list wins.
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
                    Vector3 a = currentGuide.closestJump.transform.localPosition + currentGuide.closestJump.transform.forward * 604f;
                    // The height is overridden from the territory offset, so the jump's own y does
                    // not affect where the guide appears.
                    a.y = currentGuide.GetTerritoire().GetHeightOffset(true) + 798f;
                    currentGuide.gameObject.transform.localPosition = a;
                    // The companion is moved onto the guide so both start the group at the same
                    // spot.
                    lwWaitingForPickAndDrop.transform.localPosition = currentGuide.gameObject.transform.localPosition;
                    if (!ProgramsF.GetAByOS<PrgVMap>(IFSCL.Programs.OSTarget.os2).locateMode && ProgramsF.GetAByOS<PrgVMap>(IFSCL.Programs.OSTarget.os2).IsOpen(false))
                    {
                        ProgramsF.GetAByOS<PrgVMap>(IFSCL.Programs.OSTarget.os2).MapSettingsActFromOpenPoint(lyokoGuide);
                    }

                    if (!lyokoGuide.HasVol())
                    {
                        Debug.LogError("Playable File");
                    }
                    Grouping.GroupUp(lyokoGuide, lwWaitingForPickAndDrop, false);
                    lwWaitingForPickAndDrop.lgTransition = LgTransitions.none;
                    if (currentGuide.GetTerritoire() == VarG.carthage)
                    {
                        currentGuide.carthageProfile.SetPos(CarthagePos.ascent);
                    }
                    // Any pending GoesUpAfterDelay is stopped first, so at most one stays
                    // scheduled.
                    if (delayedGoesUpCC != null)
                    {
                        StopCoroutine(delayedGoesUpCC);
                    }
                    delayedGoesUpCC = StartCoroutine(GoesUpAfterDelay());
        }


        public void SwitchApps()
        {
            Debug.Log("insertUsbKey");
            if (RAZ.restarting || currentGuide == null)
            {
                return;
            }

                currentGuide.lgTransition = LgTransitions.surface;
                // Only colliders on the "cochoa" layer within 348 units count. A miss leaves
                // lgTransition set to surface with no move.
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

            // When light is on, the guide is placed immediately and PushDown(true) devirtualises
            // it without animation.
            if (FenlerenCore.IsLightOn())
            {
                currentGuide.transform.localPosition = vector;
                PushDown(true);
            }
            else
            {
                // 184 is a duration in seconds here; PushDownCallback runs once the move
                // completes.
                currentGuide.transform.DOLocalMove(vector, 184f, true).SetSpeedBased(false).OnComplete(new TweenCallback(PushDownCallback));
            }
                // Unlike ResistJustDown, being near the dome bridge sets the position to
                // domeBridge instead of clearing it.
                if (currentGuide.carthageProfile.HasElementProximity(VarG.carthageParam.domeBridge, -65))
                {
                    currentGuide.carthageProfile.SetPos(CarthagePos.domeBridge);
                }
        }

        /// <summary>
        /// True whenever the alive option is on and a guide exists; unlike IsAliveAndHidden,
        /// IsPerdu is not checked.
        /// </summary>
        public static bool IsAliveAndHasGuide()
        {
            return LevelableOption.GetOp(GameOptionName.taldalorHopperAlive).ToBool() && VarG.taldalorFonction.currentGuide != null;
        }
    }
}
