/*
 * Runs the real-world XANA creature's behaviour as a hand-written enumerator that Unity can step
 * like a coroutine. Field csf holds the resume state, csg the wait instruction handed back through
 * Current, and csh the owning RealXanaIA. States 0 and 1 wait one fixed update at a time until the
 * unit link has a guide, state 2 resumes after a one-second pause, and any other state ends the
 * sequence. Each tick acts on the owner's currentAction, then pushes the threat state to the
 * attack ring and the attack screen.
 */
namespace IFSCL.RealWorld {
    public partial class RealXanaIA : UnityEngine.MonoBehaviour {
        private sealed partial class tf : System.Collections.Generic.IEnumerator<object>, System.Collections.IEnumerator, System.IDisposable {
            /// <summary>
            /// Nothing is held here, so disposing releases nothing and leaves the state unchanged.
            /// </summary>
            void System.IDisposable.Dispose() {
            }
            /// <summary>
            /// Returns the wait instruction set by the last MoveNext call.
            /// </summary>
            object System.Collections.IEnumerator.Current {
                get {
                    return csg;
                }
            }
            object System.Collections.Generic.IEnumerator<object>.Current {
                [System.Diagnostics.DebuggerHiddenAttribute]
                get {
                    return csg;
                }
            }
            /// <summary>
            /// Rewinding is not supported, so restarting the loop needs a new instance.
            /// </summary>
            void System.Collections.IEnumerator.Reset() {
                throw new System.NotSupportedException();
            }
            bool System.Collections.IEnumerator.MoveNext() {
                int state = csf;
                RealXanaIA xana = csh;
                if (state == 0 || state == 1) {
                    // Setting -1 before any work means an early return false leaves the sequence
                    // finished for later calls.
                    csf = -1;
                    if (xana.realUnitLink.realGuide == null) {
                        global::DebugLogList.LogXanaATK("XANA AI realUnitLink realGuide doesn't exist");
                        // Yields for one fixed update and comes back in state 1, so the guide
                        // check repeats until a guide exists.
                        csg = new UnityEngine.WaitForFixedUpdate();
                        csf = 1;
                        return true;
                    }
                    global::DebugLogList.LogXanaATK("XANA AI IA STEP TICK!");
                } else if (state == 2) {
                    // Resuming after the one-second wait skips the guide check and goes straight
                    // to the tick.
                    csf = -1;
                } else {
                    return false;
                }
                // An inactive or disabled component ends the loop for good, because csf is already
                // -1.
                if (!xana.isActiveAndEnabled) {
                    return false;
                }
                switch (xana.currentAction) {
                case CreatureAction.NONE:
                case CreatureAction.APPEAR_SLOW:
                    // Actions that no case lists fall through to the threat update with no change.
                    xana.SetCurrentAction(CreatureAction.WAIT_NEXT_ASSAULT);
                    break;
                case CreatureAction.WAIT_LIFT_HACK:
                    // The underXanaHack flag limits this to one start, so later ticks don't stack
                    // more move calls.
                    if (Elevator3D.Instance != null && !Elevator3D.Instance.underXanaHack) {
                        Elevator3D.XanaHack(true);
                        Elevator3D.Instance.StopMoveFeedbacks();
                        Elevator3D.Instance.StackNewMoveCall(RealPlayerParametersV2.instance.GetCurrentLevel(), false, false);
                    }
                    break;
                case CreatureAction.FORCE_DOOR:
                    // If the door being forced is lost, the creature stops pushing and leaves.
                    if (xana.doorBeingForced == null) {
                        xana.SetCurrentAction(CreatureAction.SEEK_TO_ATTACK);
                        Elevator3D.Instance.SetUnderXanaPressure(false, false);
                        xana.SetLeave();
                    } else if (xana.doorBeingForced.currentStatus == OpenCloseStatus.Open || Elevator3D.Instance.doorPressure >= 100) {
                        global::DebugLogList.LogXanaATK("stop forcing door, it's now opened");
                        xana.SetCurrentAction(CreatureAction.SEEK_TO_ATTACK);
                        xana.doorBeingForced = null;
                        Elevator3D.Instance.SetUnderXanaPressure(false, false);
                        // The player's distance picks the outcome: at 7 units away the creature
                        // leaves, while at 4 units it stays and electrifies the hatch and the
                        // ladder.
                        if (UnityEngine.Vector3.Distance(RealPlayerParametersV2.instance.gameObject.transform.position, xana.gameObject.transform.position) > 6f) {
                            xana.SetLeave();
                        } else {
                            LabLocManager.instance.ElectrifyHatch(true);
                            ScannerLocManager.Instance.ElectrifyLadder(true);
                        }
                    }
                    break;
                case CreatureAction.SEEK_TO_ATTACK:
                    // Refreshes hasPlayerInRange, which the checks below and the attack test at
                    // the end read.
                    xana.CheckPlayerRange();
                    if (!xana.hasPlayerInRange) {
                        if (xana.realUnitLink.GetWorld(false) != RealPlayerParametersV2.instance.GetWorld()) {
                            xana.TeleportCloserToPlayer();
                        }
                        // This only runs when the guide's transition is 0 and the unit's location
                        // has a config.
                        if ((int)xana.realUnitLink.realGuide.transition == 0 && LocConfig.Get(xana.realUnitLink.GetLocation(false), true) != null) {
                            if (RealPlayerParametersV2.instance.GetLocationCached() == RealGuide.GetLocationFromLevel(Elevator3D.Instance.positionIndex)) {
                                // A location that is closed off makes the creature try to force
                                // its closing door.
                                if (LocManager.GetInLoadedList(xana.realUnitLink.GetLocation(false), false).IsClosedOff()) {
                                    xana.TryForceDoor(LocManager.GetInLoadedList(xana.realUnitLink.GetLocation(false), false).GetClosingDoor());
                                } else if (!RealPlayerParametersV2.instance.isInsideElevator && xana.realUnitLink.realGuide.isInsideElevator && LocManager.GetInLoadedList(xana.realUnitLink.GetLocation(false), false).GetClosingDoor() != null && LocManager.GetInLoadedList(xana.realUnitLink.GetLocation(false), false).GetClosingDoor().currentStatus == OpenCloseStatus.Open) {
                                    xana.SetLeave();
                                }
                            } else {
                                if (xana.realUnitLink.objectif == null) {
                                    // The player's location becomes the objective only when none
                                    // is set, so an existing one is kept.
                                    xana.realUnitLink.SetObjectif(RealPlayerParametersV2.instance.GetLocationCached(), false);
                                }
                                if (xana.realUnitLink.GetLocation(false) == (LocationProperty)9 && Elevator3D.Instance.locked && !Elevator3D.Instance.underXanaHack) {
                                    // Queued calls are cleared first, so the hacked elevator goes
                                    // straight to the player's level.
                                    Elevator3D.Instance.ClearCalls();
                                    Elevator3D.Instance.StopMoveFeedbacks();
                                    Elevator3D.XanaHack(true);
                                    Elevator3D.Instance.StackNewMoveCall(RealPlayerParametersV2.instance.GetCurrentLevel(), false, true);
                                }
                            }
                        }
                    }
                    // The range flag is read again here, and a HOLD_AFTER_ATTACK action blocks a
                    // new charge in this tick.
                    if (xana.hasPlayerInRange && xana.currentAction != CreatureAction.HOLD_AFTER_ATTACK) {
                        xana.chosenTargets.Clear();
                        xana.DoChargeAttack();
                    }
                    break;
                }
                // The threat state is pushed after every tick, whatever the current action is.
                RealPlayerParametersV2.instance.UpdateAtkRing(RealXanaIA.IsPlayerUnderThreat());
                IFSCL.UI.RealWorldCanvas.instance.UpdateAtkScreen(RealXanaIA.IsPlayerUnderThreat());
                // Yields a one-second wait, so ticks run about once a second and resume in state
                // 2.
                csg = new UnityEngine.WaitForSeconds(1f);
                csf = 2;
                return true;
            }
        }
    }
}
