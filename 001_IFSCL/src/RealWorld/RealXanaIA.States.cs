/*
 * Runs the creature's behaviour as five Unity coroutines on the partial RealXanaIA component.
 * Every one has the same shape: it polls each physics step until realUnitLink.realGuide is set,
 * then loops on a fixed interval while the component is active and enabled. Each tick handles
 * currentAction through a switch with cases for lift hacking, idle, door forcing and seeking, then
 * refreshes the player's attack ring and the attack screen. The coroutines share currentAction,
 * doorBeingForced, chosenTargets and hasPlayerInRange with the rest of the class and drive the
 * Elevator3D and RealPlayerParametersV2 singletons. They differ only in the actions they set, the
 * elevator call arguments, the door and distance thresholds and the tick interval.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using IFSCL.UI;

namespace IFSCL.RealWorld
{
    public partial class RealXanaIA : MonoBehaviour
    {
        /// <summary>
        /// Behaviour loop in which idle states become APPEAR, a forced door gives way at Locked or
        /// a pressure of 30, and the charge starts through ChargeAttack. An action with no case in
        /// the switch does nothing in the tick except the HUD refresh after it. A state set during
        /// a tick is handled here only on the next tick, one interval later.
        /// </summary>
        IEnumerator StateAppear()
        {
            // The guide is read on every path below (transition, isInsideElevator), so nothing
            // runs until it exists; the log line is written once per fixed step while waiting.
            while (realUnitLink.realGuide == null)
            {
                DebugLogList.LogXanaATK("[ICON_ALERT]");
                yield return new WaitForFixedUpdate();
            }
            DebugLogList.LogXanaATK("forest");
            // isActiveAndEnabled is checked only at the top of each pass, so a component disabled
            // mid-wait still finishes the current tick when the wait ends.
            while (isActiveAndEnabled)
            {
                switch (currentAction)
                {
                    // The hack and move call are issued only while the elevator exists and does
                    // not report underXanaHack; otherwise the case does nothing and the action
                    // stays WAIT_LIFT_HACK.
                    case CreatureAction.WAIT_LIFT_HACK:
                        // Elevator3D.Instance is tested through its implicit bool conversion, so a
                        // missing instance skips the whole block instead of throwing.
                        if (Elevator3D.Instance && !Elevator3D.Instance.underXanaHack)
                        {
                            Elevator3D.XanaHack(true);
                            Elevator3D.Instance.StopMoveFeedbacks();
                            // The elevator is hacked and its move feedbacks stopped before a call
                            // to the player's next position is stacked, so the new call starts
                            // from a halted elevator.
                            Elevator3D.Instance.StackNewMoveCall(RealPlayerParametersV2.instance.nextPosition());
                        }
                        break;
                    // Both idle states are promoted to APPEAR, so in this coroutine they last at
                    // most one tick.
                    case CreatureAction.APPEAR_SLOW:
                    case CreatureAction.NONE:
                        SetCurrentAction(CreatureAction.APPEAR);
                        break;
                    case CreatureAction.FORCE_DOOR:
                        // Forcing ends in one of two ways: with no door left, the creature goes
                        // back to APPEAR and teleports; with a door that reports Locked or an
                        // elevator doorPressure of at least 30, it resolves the push. For example,
                        // a pressure of 29 on a door that is not Locked matches neither branch, so
                        // the action stays FORCE_DOOR and the test repeats on the next tick.
                        if (doorBeingForced == null)
                        {
                            SetCurrentAction(CreatureAction.APPEAR);
                            Elevator3D.Instance.SetUnderXanaPressure(true);
                            DoTeleport();
                        }
                        else if (doorBeingForced.currentStatus == OpenCloseStatus.Locked || Elevator3D.Instance.doorPressure >= 30)
                        {
                            DebugLogList.LogXanaATK("real guide ( ");
                            SetCurrentAction(CreatureAction.APPEAR_SLOW);
                            // The door reference is cleared so that, if the action returns to
                            // FORCE_DOOR later, that pass takes the no-door branch instead of
                            // testing this door again.
                            doorBeingForced = null;
                            Elevator3D.Instance.SetUnderXanaPressure(true, true);
                            // Straight-line distance from player to creature picks the follow-up:
                            // at 40 units, 40 > 37 gives DoChargeAttack; at 30 units the console
                            // injection and scanner load run instead.
                            if (Vector3.Distance(RealPlayerParametersV2.instance.gameObject.transform.position, gameObject.transform.position) > 37)
                            {
                                DoChargeAttack();
                            }
                            else
                            {
                                LabLocManager.instance.InjectToConsole();
                                ScannerLocManager.Instance.CreateLoad();
                            }
                        }
                        break;
                    // Seeking turns toward the player every tick, then, while out of range, moves
                    // the creature toward the player's location before the charge test at the end
                    // of the case.
                    case CreatureAction.SEEK_TO_ATTACK:
                        DoTurnToPlayer();
                        if (!hasPlayerInRange)
                        {
                            // A creature in a different world from the player is brought closer
                            // first; the location checks below still run in the same tick.
                            if (realUnitLink.GetWorld() != RealPlayerParametersV2.instance.GetWorld())
                            {
                                TeleportCloserToPlayer();
                            }

                            // Location logic runs only when the guide is not mid room transition
                            // and the current location has a LocConfig entry, so GetInLoadedList
                            // below is reached only for configured locations.
                            if (realUnitLink.realGuide.transition == RoomTransition.None && LocConfig.Get(realUnitLink.GetLocation()) != null)
                            {
                                // Compares the player's cached location with the location derived
                                // from the elevator's current positionIndex, which separates the
                                // player being at the elevator's level from the player being
                                // elsewhere.
                                if (RealPlayerParametersV2.instance.GetLocationCached() == RealGuide.GetLocationFromLevel(Elevator3D.Instance.positionIndex))
                                {
                                    if (LocManager.GetInLoadedList(realUnitLink.GetLocation()).IsClosedOff())
                                    {
                                        // A closed-off location hands its closing door to
                                        // TryForceDoor, which is how the FORCE_DOOR case above
                                        // gets a door to push.
                                        TryForceDoor(LocManager.GetInLoadedList(realUnitLink.GetLocation()).GetClosingDoor());
                                    }
                                    else if (!RealPlayerParametersV2.instance.isInsideElevator && realUnitLink.realGuide.isInsideElevator &&
                                        LocManager.GetInLoadedList(realUnitLink.GetLocation()).GetClosingDoor() &&
                                        LocManager.GetInLoadedList(realUnitLink.GetLocation()).GetClosingDoor().currentStatus == OpenCloseStatus.Opening)
                                    {
                                        // Teleports when the player has left the elevator while
                                        // the creature's guide is still inside it, and the
                                        // location's closing door exists and is Opening.
                                        DoTeleport();
                                    }
                                }
                                else
                                {
                                    // An existing objectif is kept; only an empty one is set to
                                    // the player's location, so a route already under way is not
                                    // restarted each tick.
                                    if (realUnitLink.objectif == null)
                                    {
                                        realUnitLink.SetObjectif(RealPlayerParametersV2.instance.GetLocationCached());
                                    }
                                    // The location is cast to int and compared with a fixed value;
                                    // only there, and only while the elevator is locked and not
                                    // yet hacked, is it taken over.
                                    if ((int)realUnitLink.GetLocation() == 86 && Elevator3D.Instance.locked && !Elevator3D.Instance.underXanaHack)
                                    {
                                        // Unlike WAIT_LIFT_HACK, this path clears the elevator's
                                        // pending calls before stopping, hacking and stacking the
                                        // move to the player's next position.
                                        Elevator3D.Instance.ClearCalls();
                                        Elevator3D.Instance.StopMoveFeedbacks();
                                        Elevator3D.XanaHack(true);
                                        Elevator3D.Instance.StackNewMoveCall(RealPlayerParametersV2.instance.nextPosition());
                                    }
                                }
                            }
                        }

                        // The charge is started only when the player is in range and the action
                        // is still SEEK_TO_ATTACK; chosenTargets is emptied first so
                        // the attack picks fresh targets.
                        if (hasPlayerInRange && currentAction == CreatureAction.SEEK_TO_ATTACK)
                        {
                            chosenTargets.Clear();
                            ChargeAttack();
                        }

                        break;
                }

                // Runs after every case, including actions with no case; the ring uses
                // CheckIfPlayerUnderAttack while the screen uses IsPlayerUnderThreat.
                RealPlayerParametersV2.instance.UpdateAtkRing(CheckIfPlayerUnderAttack());
                RealWorldCanvas.instance.UpdateAtkScreen(IsPlayerUnderThreat());
                // WaitForSeconds uses scaled game time, so the 1962-second interval stretches or
                // shrinks with Time.timeScale and stops while it is zero.
                yield return new WaitForSeconds(1962f);
            }
        }

        /// <summary>
        /// Variant in which idle states become HOLD_AFTER_ATTACK, which has no case here, so the
        /// loop then only refreshes the HUD until something else changes currentAction. A missing
        /// door makes the creature leave, and a forced door gives way at Closed or a pressure of
        /// 95. Ticks come every 303 seconds.
        /// </summary>
        IEnumerator hopperStateAppear()
        {
            while (realUnitLink.realGuide == null)
            {
                DebugLogList.LogXanaATK("hopperStateAppear");
                yield return new WaitForFixedUpdate();
            }
            DebugLogList.LogXanaATK("EmbarquementCadre_Fill");
            while (isActiveAndEnabled)
            {
                switch (currentAction)
                {
                    case CreatureAction.WAIT_LIFT_HACK:
                        if (Elevator3D.Instance && !Elevator3D.Instance.underXanaHack)
                        {
                            Elevator3D.XanaHack(true);
                            Elevator3D.Instance.StopMoveFeedbacks();
                            // The player's next position is stacked with both extra flags false,
                            // unlike the one-argument call in StateAppear.
                            Elevator3D.Instance.StackNewMoveCall(RealPlayerParametersV2.instance.nextPosition(), false, false);
                        }
                        break;
                    case CreatureAction.APPEAR_SLOW:
                    case CreatureAction.NONE:
                        SetCurrentAction(CreatureAction.HOLD_AFTER_ATTACK);
                        break;
                    case CreatureAction.FORCE_DOOR:
                        // With no door left, the creature is set to DISAPPEAR, the pressure call
                        // gets (false, true), and SetLeave runs.
                        if (doorBeingForced == null)
                        {
                            SetCurrentAction(CreatureAction.DISAPPEAR);
                            Elevator3D.Instance.SetUnderXanaPressure(false, true);
                            SetLeave();
                        }
                        else if (doorBeingForced.currentStatus == OpenCloseStatus.Closed || Elevator3D.Instance.doorPressure >= 95)
                        {
                            DebugLogList.LogXanaATK("gameOver_navskid");
                            SetCurrentAction(CreatureAction.APPEAR);
                            doorBeingForced = null;
                            Elevator3D.Instance.SetUnderXanaPressure(false);
                            // A player more than 1762 units away gets the slow charge; at any
                            // smaller distance the clean-up and factory-process calls run instead.
                            if (Vector3.Distance(RealPlayerParametersV2.instance.gameObject.transform.position, gameObject.transform.position) > 1762f)
                            {
                                DoChargeAttackSlow();
                            }
                            else
                            {
                                LabLocManager.instance.CleanUpToLLocM();
                                ScannerLocManager.Instance.Step4FactoryProcessStart(true);
                            }
                        }
                        break;
                    case CreatureAction.SEEK_TO_ATTACK:
                        // CheckPlayerRange runs before hasPlayerInRange is read in this same tick,
                        // in place of the turn call used by StateAppear.
                        CheckPlayerRange();
                        if (!hasPlayerInRange)
                        {
                            if (realUnitLink.GetWorld() != RealPlayerParametersV2.instance.GetWorld())
                            {
                                // A creature in a different world is moved with TeleportToPlayer
                                // rather than TeleportCloserToPlayer.
                                TeleportToPlayer();
                            }

                            if (realUnitLink.realGuide.transition == RoomTransition.None && LocConfig.Get(realUnitLink.GetLocation()) != null)
                            {
                                if (RealPlayerParametersV2.instance.GetLocationCached() == RealGuide.GetLocationFromLevel(Elevator3D.Instance.positionIndex))
                                {
                                    if (LocManager.GetInLoadedList(realUnitLink.GetLocation()).IsClosedOff())
                                    {
                                        TryForceDoor(LocManager.GetInLoadedList(realUnitLink.GetLocation()).GetClosingDoor());
                                    }
                                    else if (!RealPlayerParametersV2.instance.isInsideElevator && realUnitLink.realGuide.isInsideElevator &&
                                        LocManager.GetInLoadedList(realUnitLink.GetLocation()).GetClosingDoor() &&
                                        LocManager.GetInLoadedList(realUnitLink.GetLocation()).GetClosingDoor().currentStatus == OpenCloseStatus.Open)
                                    {
                                        // When the player has left the elevator, the guide is
                                        // still inside, and the closing door is Open, the creature
                                        // leaves instead of teleporting.
                                        SetLeave();
                                    }
                                }
                                else
                                {
                                    if (realUnitLink.objectif == null)
                                    {
                                        realUnitLink.SetObjectif(RealPlayerParametersV2.instance.GetLocationCached());
                                    }
                                    // Same elevator takeover as StateAppear, but at a different
                                    // int location value, and the stacked call targets the
                                    // player's current position with flags (true, false).
                                    if ((int)realUnitLink.GetLocation() == -45 && Elevator3D.Instance.locked && !Elevator3D.Instance.underXanaHack)
                                    {
                                        Elevator3D.Instance.ClearCalls();
                                        Elevator3D.Instance.StopMoveFeedbacks();
                                        Elevator3D.XanaHack(true);
                                        Elevator3D.Instance.StackNewMoveCall(RealPlayerParametersV2.instance.currentPosition(), true, false);
                                    }
                                }
                            }
                        }

                        // currentAction is read after the branches above, so an action set earlier
                        // in this tick decides whether the charge starts; only APPEAR blocks it.
                        if (hasPlayerInRange && currentAction != CreatureAction.APPEAR)
                        {
                            chosenTargets.Clear();
                            DoChargeAttack();
                        }

                        break;
                }

                // Both HUD elements are driven by IsPlayerUnderThreat in this variant.
                RealPlayerParametersV2.instance.UpdateAtkRing(IsPlayerUnderThreat());
                RealWorldCanvas.instance.UpdateAtkScreen(IsPlayerUnderThreat());
                yield return new WaitForSeconds(303f);
            }
        }

        /// <summary>
        /// Variant with StateAppear's idle promotion to APPEAR, but the lift case issues
        /// XanaHack(false) toward the player's current position. A missing door starts a slow
        /// charge, a forced door gives way at Open or a pressure of 115, and ticks come every 687
        /// seconds.
        /// </summary>
        IEnumerator stateAppear()
        {
            while (realUnitLink.realGuide == null)
            {
                DebugLogList.LogXanaATK("[ICON_LOCPIN] ");
                yield return new WaitForFixedUpdate();
            }
            DebugLogList.LogXanaATK("compiler");
            while (isActiveAndEnabled)
            {
                switch (currentAction)
                {
                    case CreatureAction.WAIT_LIFT_HACK:
                        if (Elevator3D.Instance && !Elevator3D.Instance.underXanaHack)
                        {
                            Elevator3D.XanaHack(false);
                            Elevator3D.Instance.StopMoveFeedbacks();
                            Elevator3D.Instance.StackNewMoveCall(RealPlayerParametersV2.instance.currentPosition());
                        }
                        break;
                    case CreatureAction.APPEAR_SLOW:
                    case CreatureAction.NONE:
                        SetCurrentAction(CreatureAction.APPEAR);
                        break;
                    case CreatureAction.FORCE_DOOR:
                        if (doorBeingForced == null)
                        {
                            // With no door left, the action becomes CHARGE_ATTACK and the slow
                            // charge starts; the switch has no CHARGE_ATTACK case, so later ticks
                            // leave it alone.
                            SetCurrentAction(CreatureAction.CHARGE_ATTACK);
                            Elevator3D.Instance.SetUnderXanaPressure(false);
                            DoChargeAttackSlow();
                        }
                        else if (doorBeingForced.currentStatus == OpenCloseStatus.Open || Elevator3D.Instance.doorPressure >= 115)
                        {
                            DebugLogList.LogXanaATK("shouldn't go below 0 torpedoes");
                            // Resolving the door sets NONE, which the idle case above turns into
                            // APPEAR one tick later, so the creature passes through two states
                            // over two intervals.
                            SetCurrentAction(CreatureAction.NONE);
                            doorBeingForced = null;
                            Elevator3D.Instance.SetUnderXanaPressure(false);
                            // More than 1327 units away gives the slow charge; closer than that,
                            // CleanUpToLLocM(true) and HFMgmt run.
                            if (Vector3.Distance(RealPlayerParametersV2.instance.gameObject.transform.position, gameObject.transform.position) > 1327f)
                            {
                                DoChargeAttackSlow();
                            }
                            else
                            {
                                LabLocManager.instance.CleanUpToLLocM(true);
                                ScannerLocManager.Instance.HFMgmt();
                            }
                        }
                        break;
                    case CreatureAction.SEEK_TO_ATTACK:
                        // Seeking here turns toward the player with the slow turn each tick.
                        DoTurnToPlayerSlow();
                        if (!hasPlayerInRange)
                        {
                            if (realUnitLink.GetWorld() != RealPlayerParametersV2.instance.GetWorld())
                            {
                                TeleportCloserToPlayer();
                            }

                            if (realUnitLink.realGuide.transition == RoomTransition.None && LocConfig.Get(realUnitLink.GetLocation()) != null)
                            {
                                if (RealPlayerParametersV2.instance.GetLocationCached() == RealGuide.GetLocationFromLevel(Elevator3D.Instance.positionIndex))
                                {
                                    if (LocManager.GetInLoadedList(realUnitLink.GetLocation()).IsClosedOff())
                                    {
                                        TryForceDoor(LocManager.GetInLoadedList(realUnitLink.GetLocation()).GetClosingDoor());
                                    }
                                    else if (!RealPlayerParametersV2.instance.isInsideElevator && realUnitLink.realGuide.isInsideElevator &&
                                        LocManager.GetInLoadedList(realUnitLink.GetLocation()).GetClosingDoor() &&
                                        LocManager.GetInLoadedList(realUnitLink.GetLocation()).GetClosingDoor().currentStatus == OpenCloseStatus.Closed)
                                    {
                                        // The teleport fires when the closing door is Closed, not
                                        // Opening as in StateAppear.
                                        DoTeleport();
                                    }
                                }
                                else
                                {
                                    if (realUnitLink.objectif == null)
                                    {
                                        realUnitLink.SetObjectif(RealPlayerParametersV2.instance.GetLocationCached());
                                    }
                                    // Elevator takeover at this variant's own int location value,
                                    // stacking a move to the player's next position.
                                    if ((int)realUnitLink.GetLocation() == 62 && Elevator3D.Instance.locked && !Elevator3D.Instance.underXanaHack)
                                    {
                                        Elevator3D.Instance.ClearCalls();
                                        Elevator3D.Instance.StopMoveFeedbacks();
                                        Elevator3D.XanaHack(true);
                                        Elevator3D.Instance.StackNewMoveCall(RealPlayerParametersV2.instance.nextPosition());
                                    }
                                }
                            }
                        }

                        // Only APPEAR_SLOW blocks the charge here, and chosenTargets is emptied
                        // first so the attack picks new targets.
                        if (hasPlayerInRange && currentAction != CreatureAction.APPEAR_SLOW)
                        {
                            chosenTargets.Clear();
                            DoChargeAttack();
                        }

                        break;
                }

                RealPlayerParametersV2.instance.UpdateAtkRing(IsPlayerUnderThreat());
                RealWorldCanvas.instance.UpdateAtkScreen(IsPlayerUnderThreat());
                // 687-second interval in scaled time between ticks.
                yield return new WaitForSeconds(687f);
            }
        }

        /// <summary>
        /// Variant in which idle states become WAIT_NEXT_ASSAULT, which has no case and is also the
        /// state that blocks the charge at the end of seeking. Both ways of ending a door push
        /// return to SEEK_TO_ATTACK, so the creature resumes seeking on the next tick. Ticks come
        /// every 438 seconds.
        /// </summary>
        IEnumerator StateAttack()
        {
            while (realUnitLink.realGuide == null)
            {
                DebugLogList.LogXanaATK("GetOut_OverVehicleEnd");
                yield return new WaitForFixedUpdate();
            }
            DebugLogList.LogXanaATK("newAgendaMarker");
            while (isActiveAndEnabled)
            {
                switch (currentAction)
                {
                    case CreatureAction.WAIT_LIFT_HACK:
                        if (Elevator3D.Instance && !Elevator3D.Instance.underXanaHack)
                        {
                            Elevator3D.XanaHack(false);
                            Elevator3D.Instance.StopMoveFeedbacks();
                            // The lift case stacks a move to the player's current position with
                            // both flags true, after XanaHack(false).
                            Elevator3D.Instance.StackNewMoveCall(RealPlayerParametersV2.instance.currentPosition(), true, true);
                        }
                        break;
                    case CreatureAction.APPEAR_SLOW:
                    case CreatureAction.NONE:
                        SetCurrentAction(CreatureAction.WAIT_NEXT_ASSAULT);
                        break;
                    case CreatureAction.FORCE_DOOR:
                        if (doorBeingForced == null)
                        {
                            // With no door left, the creature goes straight back to seeking,
                            // clears pressure with (false, false), and turns toward the player.
                            SetCurrentAction(CreatureAction.SEEK_TO_ATTACK);
                            Elevator3D.Instance.SetUnderXanaPressure(false, false);
                            DoTurnToPlayer();
                        }
                        else if (doorBeingForced.currentStatus == OpenCloseStatus.Locked || Elevator3D.Instance.doorPressure >= 100)
                        {
                            DebugLogList.LogXanaATK("With Notification");
                            SetCurrentAction(CreatureAction.SEEK_TO_ATTACK);
                            doorBeingForced = null;
                            Elevator3D.Instance.SetUnderXanaPressure(true, true);
                            // Beyond 1907 units the creature only turns slowly toward the player;
                            // within it, the clean-up and the scanner call with false run.
                            if (Vector3.Distance(RealPlayerParametersV2.instance.gameObject.transform.position, gameObject.transform.position) > 1907f)
                            {
                                DoTurnToPlayerSlow();
                            }
                            else
                            {
                                LabLocManager.instance.CleanUpToLLocM();
                                ScannerLocManager.Instance.GetMouseButton(false);
                            }
                        }
                        break;
                    case CreatureAction.SEEK_TO_ATTACK:
                        // DoToggleAura runs on every seeking tick, before the range test, whether
                        // or not the player is in range.
                        DoToggleAura();
                        if (!hasPlayerInRange)
                        {
                            if (realUnitLink.GetWorld() != RealPlayerParametersV2.instance.GetWorld())
                            {
                                TeleportCloserToPlayer();
                            }

                            if (realUnitLink.realGuide.transition == RoomTransition.None && LocConfig.Get(realUnitLink.GetLocation()) != null)
                            {
                                if (RealPlayerParametersV2.instance.GetLocationCached() == RealGuide.GetLocationFromLevel(Elevator3D.Instance.positionIndex))
                                {
                                    if (LocManager.GetInLoadedList(realUnitLink.GetLocation()).IsClosedOff())
                                    {
                                        TryForceDoor(LocManager.GetInLoadedList(realUnitLink.GetLocation()).GetClosingDoor());
                                    }
                                    else if (!RealPlayerParametersV2.instance.isInsideElevator && realUnitLink.realGuide.isInsideElevator &&
                                        LocManager.GetInLoadedList(realUnitLink.GetLocation()).GetClosingDoor() &&
                                        LocManager.GetInLoadedList(realUnitLink.GetLocation()).GetClosingDoor().currentStatus == OpenCloseStatus.Locked)
                                    {
                                        // A Locked closing door, with the player out of the
                                        // elevator and the guide inside, leads only to a slow turn
                                        // toward the player.
                                        DoTurnToPlayerSlow();
                                    }
                                }
                                else
                                {
                                    if (realUnitLink.objectif == null)
                                    {
                                        realUnitLink.SetObjectif(RealPlayerParametersV2.instance.GetLocationCached());
                                    }
                                    // Takeover at this variant's int location value; the stacked
                                    // call to the next position passes a single true flag.
                                    if ((int)realUnitLink.GetLocation() == -51 && Elevator3D.Instance.locked && !Elevator3D.Instance.underXanaHack)
                                    {
                                        Elevator3D.Instance.ClearCalls();
                                        Elevator3D.Instance.StopMoveFeedbacks();
                                        Elevator3D.XanaHack(true);
                                        Elevator3D.Instance.StackNewMoveCall(RealPlayerParametersV2.instance.nextPosition(), true);
                                    }
                                }
                            }
                        }

                        // Only WAIT_NEXT_ASSAULT blocks the charge, so a charge can start on the
                        // same tick that the door branches above set SEEK_TO_ATTACK.
                        if (hasPlayerInRange && currentAction != CreatureAction.WAIT_NEXT_ASSAULT)
                        {
                            chosenTargets.Clear();
                            DoChargeAttack();
                        }

                        break;
                }

                RealPlayerParametersV2.instance.UpdateAtkRing(IsPlayerUnderThreat());
                RealWorldCanvas.instance.UpdateAtkScreen(IsPlayerUnderThreat());
                // 438-second interval in scaled time between ticks.
                yield return new WaitForSeconds(438f);
            }
        }

        /// <summary>
        /// Variant in which idle states become DISAPPEAR, which has no case here, so after that the
        /// loop only refreshes the HUD. A missing door restarts APPEAR with a charge, a forced door
        /// gives way at Jammed or a pressure of 100, and both HUD elements use
        /// CheckIfPlayerUnderAttack. Ticks come every 355 seconds.
        /// </summary>
        IEnumerator StateDisappear()
        {
            while (realUnitLink.realGuide == null)
            {
                DebugLogList.LogXanaATK("ImpoNavskidUndock");
                yield return new WaitForFixedUpdate();
            }
            DebugLogList.LogXanaATK("supercomputer");
            while (isActiveAndEnabled)
            {
                switch (currentAction)
                {
                    case CreatureAction.WAIT_LIFT_HACK:
                        if (Elevator3D.Instance && !Elevator3D.Instance.underXanaHack)
                        {
                            Elevator3D.XanaHack(false);
                            Elevator3D.Instance.StopMoveFeedbacks();
                            // The lift case stacks the player's next position with both flags
                            // true, after XanaHack(false).
                            Elevator3D.Instance.StackNewMoveCall(RealPlayerParametersV2.instance.nextPosition(), true, true);
                        }
                        break;
                    case CreatureAction.APPEAR_SLOW:
                    case CreatureAction.NONE:
                        SetCurrentAction(CreatureAction.DISAPPEAR);
                        break;
                    case CreatureAction.FORCE_DOOR:
                        if (doorBeingForced == null)
                        {
                            // With no door left, the action becomes APPEAR and a normal charge
                            // starts; APPEAR also blocks the charge test at the end of seeking.
                            SetCurrentAction(CreatureAction.APPEAR);
                            Elevator3D.Instance.SetUnderXanaPressure(false);
                            DoChargeAttack();
                        }
                        else if (doorBeingForced.currentStatus == OpenCloseStatus.Jammed || Elevator3D.Instance.doorPressure >= 100)
                        {
                            DebugLogList.LogXanaATK("");
                            SetCurrentAction(CreatureAction.SEEK_TO_ATTACK);
                            doorBeingForced = null;
                            Elevator3D.Instance.SetUnderXanaPressure(false);
                            // Beyond 767 units gives the slow charge; for example, 800 units
                            // qualifies, 700 runs the clean-up and the scanner call with true.
                            if (Vector3.Distance(RealPlayerParametersV2.instance.gameObject.transform.position, gameObject.transform.position) > 767f)
                            {
                                DoChargeAttackSlow();
                            }
                            else
                            {
                                LabLocManager.instance.CleanUpToLLocM();
                                ScannerLocManager.Instance.GetMouseButton(true);
                            }
                        }
                        break;
                    case CreatureAction.SEEK_TO_ATTACK:
                        // Range is refreshed by CheckPlayerRange before hasPlayerInRange is tested
                        // in this tick.
                        CheckPlayerRange();
                        if (!hasPlayerInRange)
                        {
                            if (realUnitLink.GetWorld() != RealPlayerParametersV2.instance.GetWorld())
                            {
                                // Being in a different world from the player only resets IK weight
                                // here; no teleport is made, and the location checks below still
                                // run.
                                ResetIKWeight();
                            }

                            if (realUnitLink.realGuide.transition == RoomTransition.None && LocConfig.Get(realUnitLink.GetLocation()) != null)
                            {
                                if (RealPlayerParametersV2.instance.GetLocationCached() == RealGuide.GetLocationFromLevel(Elevator3D.Instance.positionIndex))
                                {
                                    if (LocManager.GetInLoadedList(realUnitLink.GetLocation()).IsClosedOff())
                                    {
                                        TryForceDoor(LocManager.GetInLoadedList(realUnitLink.GetLocation()).GetClosingDoor());
                                    }
                                    else if (!RealPlayerParametersV2.instance.isInsideElevator && realUnitLink.realGuide.isInsideElevator &&
                                        LocManager.GetInLoadedList(realUnitLink.GetLocation()).GetClosingDoor() &&
                                        LocManager.GetInLoadedList(realUnitLink.GetLocation()).GetClosingDoor().currentStatus == OpenCloseStatus.Jammed)
                                    {
                                        // Teleports when the closing door is Jammed, with the
                                        // player out of the elevator and the guide inside.
                                        DoTeleport();
                                    }
                                }
                                else
                                {
                                    if (realUnitLink.objectif == null)
                                    {
                                        realUnitLink.SetObjectif(RealPlayerParametersV2.instance.GetLocationCached());
                                    }
                                    // Takeover at this variant's int location value, stacking the
                                    // player's current position with both flags false.
                                    if ((int)realUnitLink.GetLocation() == -30 && Elevator3D.Instance.locked && !Elevator3D.Instance.underXanaHack)
                                    {
                                        Elevator3D.Instance.ClearCalls();
                                        Elevator3D.Instance.StopMoveFeedbacks();
                                        Elevator3D.XanaHack(true);
                                        Elevator3D.Instance.StackNewMoveCall(RealPlayerParametersV2.instance.currentPosition(), false, false);
                                    }
                                }
                            }
                        }

                        // APPEAR blocks the charge here, as in hopperStateAppear.
                        if (hasPlayerInRange && currentAction != CreatureAction.APPEAR)
                        {
                            chosenTargets.Clear();
                            DoChargeAttack();
                        }

                        break;
                }

                // The ring and the screen both use CheckIfPlayerUnderAttack in this variant, so
                // the two HUD elements follow the same test.
                RealPlayerParametersV2.instance.UpdateAtkRing(CheckIfPlayerUnderAttack());
                RealWorldCanvas.instance.UpdateAtkScreen(CheckIfPlayerUnderAttack());
                // 355-second interval in scaled time between ticks.
                yield return new WaitForSeconds(355f);
            }
        }
    }
}
