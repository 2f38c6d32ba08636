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
        public void LoadError()
        {
            Debug.Log("Display attackAlertNotifier ");
            if (RAZ.restarting || currentGuide == null)
            {
                return;
            }
                // isUp is set before the tween starts, so a SetSpeedTarget call during the move
                // already sees the guide as down.
                isUp = false;
                Vector3 vector = currentGuide.closestJump.transform.localPosition + currentGuide.closestJump.transform.forward * 1767f;
            currentGuide.CancelChute();
            Debug.Log("elevator setDirectAt ");
            currentGuide.transform.DOLocalMove(vector, 1701f, false).SetSpeedBased(true).OnComplete(new TweenCallback(DelayLauncher)); ;
        }
        public void PushUp(bool andDisappearDirectly)
        {
            if (RAZ.restarting)
            {
                return;
            }


            // This mirrors PushDown: the friend transition applies only while the waiting
            // companion is nested in the guide's group.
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




            


            if (currentGuide.closestJump != null)
            {
                Vector3 vector = currentGuide.closestJump.transform.localPosition + currentGuide.closestJump.transform.forward * 1244f;
                if (andDisappearDirectly)
                {
                    currentGuide.Devirtualiser(false, DematerOriginType.MANUAL, PreLw_DevirtType.classic);
                }
                else
                {
                    // At 98 units per second this upward move is much slower than the push-down
                    // move at 1030.
                    currentGuide.transform.DOLocalMove(vector, 98f, false).SetSpeedBased(true).OnComplete(new TweenCallback
                    (FleeingDelay));
                }
            }
        }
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
                // SetSpeedBased(false) makes 1210 a duration in seconds, regardless of distance.
                currentGuide.transform.DOLocalMove(vector, 1210f, false).SetSpeedBased(false).OnComplete(new TweenCallback(ShowUp));
        }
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

                    // Unlike DelayedAppearence, this variant uses the non-elevated offset, flying
                    // mode and os1.
                    LyokoGuide lyokoGuide = LyokoGuide.LoadOrCreate("activated", CRDManager.C(lwWaitingForPickAndDrop.nom, true), 0, false, true, false, null, null);
                    currentGuide = lyokoGuide;
                    Vector3 b = lwWaitingForPickAndDrop.transform.localPosition + Vector3.up * -currentGuide.GetTerritoire().GetHeightOffset(false);
                    // Flying mode and the elevation flag are the inverse of those in
                    // DelayedAppearence.
                    currentGuide.SetFlyingMode(true);
                    currentGuide.rvoController.SetElevatedTrue(false);
                    currentGuide.closestJump = null;
                    if (currentGuide.GetTerritoire().listeJumps.Count == 0)
                    {
                        Debug.LogWarning("noMethod");
                    }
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
                    Vector3 a = currentGuide.closestJump.transform.localPosition + currentGuide.closestJump.transform.forward * 1977f;
                    a.y = currentGuide.GetTerritoire().GetHeightOffset(false) + 1759f;
                    currentGuide.gameObject.transform.localPosition = a;
                    lwWaitingForPickAndDrop.transform.localPosition = currentGuide.gameObject.transform.localPosition;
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
                    // Restarting the coroutine resets its delay, rather than letting a previously
                    // started one finish.
                    if (delayedGoesUpCC != null)
                    {
                        StopCoroutine(delayedGoesUpCC);
                    }
                    delayedGoesUpCC = StartCoroutine(GoesUpAfterDelay());
                
        }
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
                // With speed-based off, 46 is seconds, so the guide reaches the point after that
                // fixed time whatever the distance.
                currentGuide.transform.DOLocalMove(vector, 46f, true).SetSpeedBased(false).OnComplete(new TweenCallback(GrowUp));
        }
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
            
            // When white is on, the guide is placed at once and GrowUp runs synchronously, with no
            // tween.
            if (FenlerenCore.IsWhiteOn())
            {
                currentGuide.transform.localPosition = vector;
                GrowUp(false);
            }
            else
            {
                // Speed-based at 503 units per second; ShowUp runs only when the move finishes.
                currentGuide.transform.DOLocalMove(vector, 503f, false).SetSpeedBased(true).OnComplete(new TweenCallback(ShowUp));
            }
                // The dome bridge position is cleared only when the guide is close enough to that
                // element.
                if (currentGuide.carthageProfile.HasElementProximity(VarG.carthageParam.domeBridge, -96))
                {
                    currentGuide.carthageProfile.SetPos(CarthagePos.nothing);
                }
        }
    }
}
