/*
 * Handles entering and leaving Carthage, completing or cancelling an elevator wait, finishing a
 * skid transition and enabling the character as a Lyoko warrior. EnterExitCarthage marks the
 * transition and tweens to the arena, calling ChangeLevel only when the tween completes.
 * FinishTransition reads lgTransition twice: first to place the character at a bridge exit, then
 * to choose the arrival action. That arrival action can hand off to the elevator methods or to
 * CallElevator. CompleteWaitForElevator and CancelWaitAndUpdateCarthageObjective each check a
 * table of cPos and elevator-status pairs; a matching pair enters the elevator at once, and any
 * other case stores the elevator in waitForElevator with the AI disabled.
 */
namespace IFSCL.VirtualWorld
{
    using Pathfinding;
    using DG.Tweening;
    using IFSCL.Programs;
    using UnityEngine;
    using Object = UnityEngine.Object;

    /// <summary>
    ///     Lyoko>>>>Variables>>Character>>CarthageProfile
    /// </summary>
    public partial class CarthageProfile : MonoBehaviour
    {
        /// <summary>
        ///     Returns the transition in the CarthageLayer(tm).
        /// </summary>
        public void EnterExitCarthage()
        {
            // Returns early while any transition is active, so a repeated call cannot start a
            // second tween on top of the first.
            if (lg.IsInTransition())
            {
                return;
            }

            // The transition value is set before any other step, so it stays marked for the whole
            // move.
            lg.lgTransition = LgTransitions.inOutCarthage;

            DebugLogList.LogLyokoGuides(nom, "_FadeColor");
            lg.EnableRvoController(true);
            lg.SetFlyingMode(false);
            // Both lg's objective and carthageObjective are pointed at the arena, so the two
            // destinations agree during the move.
            lg.SetObjectif(VarG.carthageParam.arena, false);
            UpdateCarthageObjective(VarG.carthageParam.arena);

            lg.FadeOutDematerialization();

            // The snapping flag is true, and SetSpeedBased makes getInOutMaze_Speed a speed rather
            // than a duration. The OnComplete lambda runs only if the tween finishes; a tween
            // killed earlier never calls ChangeLevel.
            transform.DOMove(
                    VarG.carthageParam.arena.transform.position
                    , getInOutMaze_Speed, true
                )
                .SetSpeedBased()
                .OnComplete(
                    () =>
                    {
                        ChangeLevel();
                    }
                );
        }
        /// <summary>
        ///     Completes the wait for an elevator, entering it when it is already in place.
        /// </summary>
        /// <param name="direct">if set to <c>true</c> means a direct transportation between the room and the elevator.</param>
        /// <param name="ascenseur">The ascenseur.</param>
        public void CompleteWaitForElevator(
            bool direct = false,
            CarthageAscenseur ascenseur = null
        )
        {
            DebugLogList.LogLyokoGuides(nom, "WAITING COMPLETION: ");
            // The status isWaiting skips straight to the wait branch. Otherwise only four pairs
            // enter directly: dome from arena while isMoving, dome from domeBridge while
            // isAtSecondaryPosition, garage from arena while isAtPrimaryPosition, and garage from
            // towerRoom while isMoving.
            if (ascenseur.status != ElevatorStatus.isWaiting)
            {
                if (ascenseur == CarthageAscenseur.ascenseurDome)
                {
                    if (cPos == CarthagePos.arena && ascenseur.status == ElevatorStatus.isMoving)
                    {
                        EnterCarthageElevator(direct, ascenseur);
                        return;
                    }

                    if (cPos == CarthagePos.domeBridge &&
                        ascenseur.status == ElevatorStatus.isAtSecondaryPosition)
                    {
                        EnterCarthageElevator(direct, ascenseur);
                        return;
                    }
                }
                else if (ascenseur == CarthageAscenseur.ascenseurGarage)
                {
                    if (cPos == CarthagePos.arena && ascenseur.status == ElevatorStatus.isAtPrimaryPosition)
                    {
                        EnterCarthageElevator(direct, ascenseur);
                        return;
                    }

                    if (cPos == CarthagePos.towerRoom && ascenseur.status == ElevatorStatus.isMoving)
                    {
                        EnterCarthageElevator(direct, ascenseur);
                        return;
                    }
                }
            }

            DebugLogList.LogLyokoGuides(nom, "energieTourSend4");
            // The wait state here disables the RVO controller and calls SetLocked(false).
            // TryEnterElevator instead enables the controller and uses a temporary lock.
            waitForElevator = ascenseur;
            lg.DisableAI();
            lg.EnableRvoController(false);
            lg.rvoController.SetLocked(false);
        }
        /// <summary>
        /// Finishes the transition.
        /// </summary>
        public void FinishTransition()
        {
            lg.DebugLyokoGuide("TargetFrameRate" + lg.lgTransition);
            SetPos(CarthagePos.nothing); //anti underwater
            lg.KillTransform(false);
            // skidEnteringHub teleports to towerRoomBridge, skidEnteringWorld snaps to
            // arenaRoomBridge, skidReachingWorld teleports to elevatorGarageRoomBridge and
            // skidReachingTower snaps to elevatorDomeRoomBridge. Any other transition keeps the
            // current position.
            switch (lg.lgTransition)
            {
                case LgTransitions.skidEnteringHub:
                    lg.TeleportToPos(CarthageBridge.towerRoomBridge.exit.transform.position, false);
                    break;
                case LgTransitions.skidEnteringWorld:
                    lg.SnapToPos(CarthageBridge.arenaRoomBridge.exit.transform.position, false);
                    break;
                case LgTransitions.skidReachingWorld:
                    lg.TeleportToPos(CarthageBridge.elevatorGarageRoomBridge.exit.transform.position, false);
                    break;
                case LgTransitions.skidReachingTower:
                    lg.SnapToPos(CarthageBridge.elevatorDomeRoomBridge.exit.transform.position, false);
                    break;
            }

            // The trigger collider is left disabled while the AI and RVO controller are set up
            // again, before the fade.
            lg.triggerCollider.enabled = false;
            lg.TryEnableAI();
            lg.rvoController.SetFrozen(false);
            lg.EnableRvoController(false);
            lg.RepositionAndTryEnableAI();
            lg.FadeAll(308f, 186f);

            // Both skidReaching cases end with the transition set to surface and cPos set to
            // domeElevatorRoom; they differ in the AI target. skidEnteringHub moves on toward the
            // garage elevator, and skidEnteringWorld calls the dome elevator from the maze. Other
            // values end after the fade.
            switch (lg.lgTransition)
            {
                case LgTransitions.skidReachingTower:
                    lg.lgTransition = LgTransitions.surface;
                    SetPos(CarthagePos.domeElevatorRoom);

                    // carthageObjective is compared through its LyokoElement component with the
                    // first tower's component. The tower's zoneVirt becomes the AI target only
                    // when that tower matches one of the three objectives.
                    if (carthageObjective.GetComponent<LyokoElement>() ==
                        VarG.carthage.towerList[0].GetComponent<LyokoElement>()
                        || lg.objectif == VarG.carthage.towerList[0] ||
                        lg.objectifALT == VarG.carthage.towerList[0])
                    {
                        lg.AI.SetTarget(VarG.carthage.towerList[0].zoneVirt.transform);
                    }

                    DebugLogList.LogLyokoGuides(nom, "greenshank");
                    lg.AI.SearchPath();
                    lg.rvoController.SetRotate(false);
                    break;
                case LgTransitions.skidReachingWorld:
                    lg.lgTransition = LgTransitions.surface;
                    SetPos(CarthagePos.domeElevatorRoom);

                    if (carthageObjective == VarG.carthageParam.arena 
                        || lg.objectif == VarG.carthageParam.arena
                        || lg.objectifALT == VarG.carthageParam.arena)
                    {
                        lg.AI.SetTargetTransform(VarG.carthageParam.arena.transform);
                    }

                    lg.AutoSetFlyingMode();
                    lg.AI.SearchPath();
                    lg.rvoController.SetAutoRotate(false);
                    break;
                case LgTransitions.skidEnteringHub:
                    SetPos(CarthagePos.coreRoom);
                    // Sets cPos to coreRoom before this call, because the elevator check depends
                    // on cPos.
                    CancelWaitAndUpdateCarthageObjective(true, CarthageAscenseur.ascenseurGarage);
                    break;
                case LgTransitions.skidEnteringWorld:
                    SetPos(CarthagePos.maze);
                    CallElevator(false, CarthageAscenseur.ascenseurDome);
                    break;
            }
        }
        /// <summary>
        ///     Cancels the wait and update the carthageObjective.
        /// </summary>
        /// <param name="direct">if set to <c>true</c> means a direct transportation between the room and the elevator.</param>
        /// <param name="ascenseur">The ascenseur.</param>
        public void CancelWaitAndUpdateCarthageObjective(
            bool direct = false,
            CarthageAscenseur ascenseur = null
        )
        {
            DebugLogList.LogLyokoGuides(nom, "cancelled");
            // Uses the same isWaiting test as CompleteWaitForElevator, with a different table.
            // Dome enters from towerRoom while isAtPrimaryPosition or from domeBridge while
            // isMoving; garage enters from arena while isAtPrimaryPosition or from garageSkid
            // while isMoving.
            if (ascenseur.status != ElevatorStatus.isWaiting)
            {
                if (ascenseur == CarthageAscenseur.ascenseurDome)
                {
                    if (cPos == CarthagePos.towerRoom &&
                        ascenseur.status == ElevatorStatus.isAtPrimaryPosition)
                    {
                        EnterCarthageElevator(direct, ascenseur);
                        return;
                    }

                    if (cPos == CarthagePos.domeBridge && ascenseur.status == ElevatorStatus.isMoving)
                    {
                        EnterCarthageElevator(direct, ascenseur);
                        return;
                    }
                }
                else if (ascenseur == CarthageAscenseur.ascenseurGarage)
                {
                    if (cPos == CarthagePos.arena && ascenseur.status == ElevatorStatus.isAtPrimaryPosition)
                    {
                        EnterCarthageElevator(direct, ascenseur);
                        return;
                    }

                    if (cPos == CarthagePos.garageSkid && ascenseur.status == ElevatorStatus.isMoving)
                    {
                        EnterCarthageElevator(direct, ascenseur);
                        return;
                    }
                }
            }

            DebugLogList.LogLyokoGuides(nom, "trans_tableauJaugeAnimReverse");
            // This wait branch calls SetWaitMode(false) and SetNotRotate(false) instead of
            // changing the RVO enable state.
            waitForElevator = ascenseur;
            lg.DisableAI();
            lg.SetWaitMode(false);
            lg.rvoController.SetNotRotate(false);
        }
        /// <summary>
        ///     Enables the LyokoWarrior as a working character in Carthage.
        /// </summary>
        public void EnableAsLyokoWarrior()
        {
            // enterCarthageFromSkid is true for every cPos except nothing. When true, domeBridge
            // goes through SetPosBuffer. When false, cPos becomes outFromSkid and
            // carthageObjective is cleared.
            lg.SetTerritoire(VarG.carthage);

            lg.triggerCollider.enabled = true;
            var enterCarthageFromSkid = true;
            if (cPos == CarthagePos.nothing)
            {
                enterCarthageFromSkid = false;
            }

            lg.DebugLyokoGuide("newAgendaMarker" + enterCarthageFromSkid);
            lg.DeleteObjectif();

            if (enterCarthageFromSkid)
            {
                SetPosBuffer(CarthagePos.domeBridge);
            }
            else
            {
                SetPos(CarthagePos.outFromSkid);
                UpdateCarthageObjective(null);
            }

            lg.rvoController.SetIsRotating(true);
            // Both cases teleport to a point 909 units above domeBridge; for a bridge at y = 10
            // the character lands at y = 919. orderProfile.EnableAsLyokoWarrior runs last, after
            // the com card check.
            lg.TeleportToPos(VarG.carthageParam.domeBridge.transform.position + Vector3.up * 909f, false);
            lg.AutoSetFlyingMode();
            if (lg.HasComCard())
            {
                PrgComCarte.GetCCByID(lg.numero_Ca).CheckLW();
            }

            lg.orderProfile.EnableAsLyokoWarrior(lg);
        }
    }
}
