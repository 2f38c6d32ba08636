/*
 * Runs as a coroutine. Each fixed-update step, it first waits until the unit link has a guide.
 * Then, while the component stays active and enabled, it advances a state machine keyed on
 * currentAction: it re-routes the elevator for a lift hack, forces a door until it gives way, or
 * seeks and approaches the player. The doorBeingForced field and the shared Elevator3D instance
 * carry state between steps. Actions without a case are left alone. Every step ends by refreshing
 * the player's attack ring and attack screen from IsPlayerUnderThreat.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using IFSCL.UI;
using Stopwatch = System.Diagnostics.Stopwatch;
using UnityEngine;
using URandom = UnityEngine.Random;

namespace IFSCL.RealWorld
{
    public partial class RealXanaIA : MonoBehaviour
    {
        private IEnumerator UNKNOWN()
        {
            // The loop below dereferences realUnitLink.realGuide, so it must not start until the
            // guide exists; this polls once per fixed step.
            while (realUnitLink.realGuide == null)
            {
                DebugLogList.LogXanaATK("UNKNOWN");
                yield return new WaitForFixedUpdate();
            }

            DebugLogList.LogXanaATK("taldalor");

            // Checked once per step; once it is false the loop and the coroutine end.
            while (isActiveAndEnabled)
            {
                switch (currentAction)
                {
                    // NONE maps to APPEAR_SLOW, so an unset action always begins with the slow
                    // appearance. APPEAR_SLOW re-sets itself each step until other code changes
                    // currentAction.
                    case CreatureAction.NONE:
                    case CreatureAction.APPEAR_SLOW:
                        SetCurrentAction(CreatureAction.APPEAR_SLOW);
                        break;
                    case CreatureAction.WAIT_LIFT_HACK:
                        // The action is not changed here, so this re-routing repeats on any step
                        // where the elevator exists and is not under hack.
                        if (Elevator3D.Instance && !Elevator3D.Instance.underXanaHack)
                        {
                            Elevator3D.XanaHack(false);
                            Elevator3D.Instance.BulldozeCurrentMove();
                            Elevator3D.Instance.StackNewMoveCall(RealPlayerParametersV2.instance.GetCurrentLevel(), false, true);
                        }
                        break;
                    case CreatureAction.FORCE_DOOR:
                        // With no door to force, the creature falls back to waiting for the next
                        // assault, keeps the elevator under pressure and targets the player's
                        // door.
                        if (doorBeingForced == null)
                        {
                            SetCurrentAction(CreatureAction.WAIT_NEXT_ASSAULT);
                            Elevator3D.Instance.SetUnderXanaPressure(true);
                            FixateOnPlayerDoor();
                        }
                        else if (doorBeingForced.currentStatus == OpenCloseStatus.Opening || Elevator3D.Instance.doorPressure >= 100)
                        {
                            // A door that has started opening, or a pressure of 100 or more, ends
                            // the forcing and switches to a charge attack.
                            DebugLogList.LogXanaATK("sectorIsMutating");
                            SetCurrentAction(CreatureAction.CHARGE_ATTACK);
                            // CHARGE_ATTACK has no case in this switch, so later steps only
                            // refresh the threat displays.
                            doorBeingForced = null;
                            Elevator3D.Instance.SetUnderXanaPressure(true, true);

                            // Example: at a distance of 1500 the creature fixates on the player's
                            // door; at 1000 it electrifies the hatch and the scanner door.
                            if (Vector3.Distance(RealPlayerParametersV2.instance.gameObject.transform.position, gameObject.transform.position) > 1454)
                            {
                                FixateOnPlayerDoor();

                            }
                            else
                            {
                                LabLocManager.instance.ElectrifyHatch(true);
                                ScannerLocManager.Instance.EspacerhandlerDoor(true);
                            }



                        }
                        break;

                    case CreatureAction.SEEK_TO_ATTACK:
                        // Runs on every step in this state, before the range check.
                        SeekPlayerRoom();

                        if (!hasPlayerInRange)
                        {
                            // Leaving the player's world drops the fixation, but the location
                            // checks below still run on the same step.
                            if (realUnitLink.GetWorld() != RealPlayerParametersV2.instance.GetWorld())
                            {
                                UnfixateOnPlayer();
                            }

                            if (realUnitLink.realGuide.transition == 0 && LocConfig.Get(realUnitLink.GetLocation()) != null)
                            {
                                // Compares the player's location with the location of the
                                // elevator's current level index.
                                if (RealPlayerParametersV2.instance.GetLocationCached() == RealGuide.GetLocationFromLevel(Elevator3D.Instance.positionIndex))
                                {
                                    //Forcing doors when the player is already in the location to force
                                    if (LocManager.GetInLoadedList(realUnitLink.GetLocation(), true).IsClosedOff())
                                    {
                                        TryForceDoor(LocManager.GetInLoadedList(realUnitLink.GetLocation(), false).GetClosingDoor());
                                    }
                                    else if (!RealPlayerParametersV2.instance.isInsideElevator && realUnitLink.realGuide.isInsideElevator && LocManager.GetInLoadedList(realUnitLink.GetLocation()).GetClosingDoor() && LocManager.GetInLoadedList(realUnitLink.GetLocation(), true).GetClosingDoor().currentStatus == OpenCloseStatus.ClosedByUser)
                                    {
                                        RepoprtToElevatorFromPhysicalObject();
                                    }
                                }
                                else
                                {
                                    // The objective is set only while it is null, so it keeps the
                                    // player's location from the first time it was set.
                                    if (realUnitLink.objectif == null)
                                    {
                                        realUnitLink.SetObjectif(RealPlayerParametersV2.instance.GetLocationCached());
                                    }
                                    
                                    //Bulldoze the elevator to get to the target location
                                    if (realUnitLink.GetLocation() == LocationProperty.EvacElevator && Elevator3D.Instance.locked && !Elevator3D.Instance.underXanaHack)
                                    {
                                        // Queued calls and the current move are cleared first, so
                                        // the move toward the player's elevator position is the
                                        // only call left pending.
                                        Elevator3D.Instance.ClearCalls();
                                        Elevator3D.Instance.BulldozeCurrentMove();
                                        Elevator3D.XanaHack(true);
                                        Elevator3D.Instance.StackNewMoveCall(RealPlayerParametersV2.instance.GetCurrentEliPos(), false, true);
                                    }
                                }
                            }
                        }

                        // Re-reads hasPlayerInRange, so when the player is in range this runs on
                        // the same step as seeking. The APPEAR state is excluded.
                        if (hasPlayerInRange && currentAction != CreatureAction.APPEAR)
                        {
                            chosenTargets.Clear();
                            RegularAttackEvade();
                        }
                        break;
                }

                // IsPlayerUnderThreat is evaluated separately for the ring and for the screen.
                RealPlayerParametersV2.instance.UpdateAtkRing(IsPlayerUnderThreat());
                RealWorldCanvas.instance.UpdateAtkScreen(IsPlayerUnderThreat());
                yield return new WaitForFixedUpdate();
            }
        }
    }
}
