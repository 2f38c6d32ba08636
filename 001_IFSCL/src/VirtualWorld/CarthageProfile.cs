/*
 * Moves a Carthage character between the areas tracked in cPos (core room, maze, arena, dome
 * bridge, garage skid and others) and drives the transitions between them through the LyokoGuide
 * held in lg. Setup must run first, because every other method reads lg and its transition state,
 * objectives and movement controller. Inside the maze, OnEnterMazeTileReached turns
 * currentMazeMoveAction into a world direction, uses raycasts to check that the next tile is open
 * floor, moves mazeTarget one tile ahead and tweens the character onto it; when the tween
 * finishes, OnMazeMoveTweenComplete hands off to EndMoveMazeTweenReplacer. The CheckObjectives
 * variants start EnterCore or SortirCore when the character nears the south pole or the lower core
 * element, and the teleport and level-change methods put position, gravity, AI and objectives back
 * in place after a jump.
 */
using UnityEngine;
using DG.Tweening;
using IFSCL.Programs;

namespace IFSCL.VirtualWorld
{
    public partial class CarthageProfile : MonoBehaviour
    {
        /// <summary>
        /// Carthage element currently set through UpdateCarthageObjective; EnterCore_End resets it
        /// to null once the core room is reached.
        /// </summary>
        public CarthageElement carthageObjective;
        /// <summary>
        /// Unit step on the X/Z plane for the current maze move, or zero when no step is active.
        /// </summary>
        public Vector3 mazeDirection;
        public CarthagePos cPos;
        public CarthageAscenseur waitForElevator;
        /// <summary>
        /// Pending maze command, read each time a tile is reached; it becomes stop whenever a step
        /// cannot be taken.
        /// </summary>
        public MazeMoveAction currentMazeMoveAction;
        /// <summary>
        /// Length of one maze tile in world units, shared by every instance; the raycast probes
        /// sample at 0.33, 0.66 and 1 times this value.
        /// </summary>
        public static int tileDistance = 20;
        public CarthageTunnelElement insideTunnel;
        /// <summary>
        /// Marker for the tile the character is heading to; OnEnterMazeTileReached reads its
        /// position immediately, so it must be set before that method runs.
        /// </summary>
        public GameObject mazeTarget;
        public bool isRunningAway;

        [HideInInspector]
        public LyokoGuide lg;

        /// <summary>
        /// Returns early during a transition, when the objective is not the core, or when the
        /// character is in the core room; otherwise it tries entry at the south pole before exit at
        /// the lower core element.
        /// </summary>
        public void CheckObjectives_Part2()
        {
            if (lg.IsInTransition() || lg.objectif != VarG.carthageParam.core || cPos == CarthagePos.coreRoom)
            {
                return;
            }
            if (HasElementProximity(VarG.carthageParam.southPole, 0))
            {
                EnterCore(false);
                return;
            }
            else if (HasElementProximity(VarG.carthageParam.coreDown, 0))
            {
                SortirCore(false);
                return;
            }
        }

        /// <summary>
        /// True only inside Carthage and strictly closer than 20 + distanceBonus units; a bonus of
        /// 1 allows any distance below 21.
        /// </summary>
        public bool HasElementProximity(LyokoElement element, int distanceBonus = 0)
        {
            return lg.GetTerritoire() == VarG.carthage && Vector3.Distance(base.transform.position, element.transform.position) < 20 + distanceBonus;
        }

        public MazeMoveAction GetCurrentMazeMoveAction()
        {
            return currentMazeMoveAction;
        }


        /// <summary>
        /// Leaves the maze for the arena; lgTransition is set to toArena first so that other code,
        /// EndMazeMode for example, can tell this move is in progress.
        /// </summary>
        public void GetIn_Arena_FromMaze()
        {
            if (lg.IsInTransition())
            {
                return;
            }
            lg.lgTransition = LgTransitions.toArena;
            DebugLogList.LogLyokoGuides(nom, " MazeToArena");
            lg.EnableRvoController(false);
            lg.SetFlyingMode(true);
            lg.SetObjectif(VarG.carthageParam.arena, false);
            UpdateCarthageObjective(VarG.carthageParam.arena);
            lg.AutoSet_EndReachDistance();
            // SetSpeedBased turns getInOutMaze_Speed into units per second, so the travel time
            // grows with the distance to the arena.
            base.transform.DOMove(VarG.carthageParam.arena.transform.position, getInOutMaze_Speed, false).SetSpeedBased().OnComplete(new TweenCallback(OnExitMazeToArenaComplete));
        }



        /// <summary>
        /// Same guard shape as Part2, except the arena position is excluded; the south pole radius
        /// gets a bonus of 1 and the exit test uses the wide 96-unit check.
        /// </summary>
        public void CheckObjectives_Part1()
        {
            if (lg.IsInTransition() || lg.objectif != VarG.carthageParam.core || cPos == CarthagePos.arena)
            {
                return;
            }
            if (HasElementProximity(VarG.carthageParam.southPole, 1))
            {
                EnterCore(true);
                return;
            }
            else if (HasElementProximityExtended(VarG.carthageParam.coreDown, 0))
            {
                SortirCore(false);
                return;
            }
        }

        /// <summary>
        /// Skips the maze position; the only difference from Part2 is that SortirCore is passed
        /// true.
        /// </summary>
        public void CheckObjectives_Part3()
        {
            if (lg.IsInTransition() || lg.objectif != VarG.carthageParam.core || cPos == CarthagePos.maze)
            {
                return;
            }
            if (HasElementProximity(VarG.carthageParam.southPole, 0))
            {
                EnterCore(false);
                return;
            }
            else if (HasElementProximity(VarG.carthageParam.coreDown, 0))
            {
                SortirCore(true);
                return;
            }
        }

        /// <summary>
        /// Skips the garage elevator room; it combines a +1 south pole radius with the wide exit
        /// test and passes true to both EnterCore and SortirCore.
        /// </summary>
        public void CheckObjectives_Part4()
        {
            if (lg.IsInTransition() || lg.objectif != VarG.carthageParam.core || cPos == CarthagePos.garageElevatorRoom)
            {
                return;
            }
            if (HasElementProximity(VarG.carthageParam.southPole, 1))
            {
                EnterCore(true);
                return;
            }
            else if (HasElementProximityExtended(VarG.carthageParam.coreDown, 1))
            {
                SortirCore(true);
                return;
            }
        }

        /// <summary>
        /// Unlike HasElementProximity, this returns true whenever the character is outside
        /// Carthage, and inside Carthage it returns true below 96 + distanceBonus units.
        /// </summary>
        public bool HasElementProximityExtended(LyokoElement element, int distanceBonus = 0)
        {
            return lg.GetTerritoire() != VarG.carthage || Vector3.Distance(base.transform.position, element.transform.position) < 96 + distanceBonus;
        }

        /// <summary>
        /// Ends core entry: the character is placed in the core room, and collider, gravity, RVO
        /// and AI are switched back on before objectives are resolved.
        /// </summary>
        private void EnterCore_End()
        {
            SetPos(CarthagePos.coreRoom);
            lg.lgTransition = LgTransitions.none;
            lg.triggerCollider.enabled = true;
            lg.rvoController.SetGravity(true);
            lg.EnableRvoController(true);
            lg.RepositionAndTryEnableAI();
            carthageObjective = null;
            // With IsOverV true, nested guides make all drivers leave the vehicle, then both
            // objective slots (the true and false variants) are cleared.
            if (lg.vehicleProfile.IsOverV())
            {
                Debug.Log(this.nom + " entered in " + cPos.ToString());
                if (lg.nestedLG.Count > 0)
                {
                    lg.vehicleProfile.build.LeaveAllDrivers();
                }
                lg.SetObjectif(null, true);
                lg.SetObjectif(null, false);
            }
            // IsOverV is tested again, so this only applies when the previous block did not run;
            // an alternative objective still pointing at coreDown is swapped for the core.
            if (!lg.vehicleProfile.IsOverV() && lg.objectifALT == VarG.carthageParam.coreDown)
            {
                lg.SetObjectif(VarG.carthageParam.core, false);
            }
        }

        public bool HasMazeTargetSet()
        {
            return mazeTarget != null && mazeTarget.transform.position != Vector3.zero && false;
        }




        /// <summary>
        /// Parenting to the elevator's objectiveTarget makes the character's transform follow the
        /// elevator while it waits.
        /// </summary>
        public void EnterCarthageElevator_END(bool direct = false, CarthageAscenseur ascenseur = null)
        {
            lg.lgTransition = LgTransitions.waitInElevator;
            base.transform.SetParent(ascenseur.objectiveTarget);
        }

        /// <summary>
        /// Places the character on the dome bridge from any Carthage position and rebuilds its
        /// movement state.
        /// </summary>
        public void TeleportToBridge()
        {
            lg.SetTerritoire(VarG.carthage);
            lg.triggerCollider.enabled = true;
            // Read before anything else changes, because leaving the maze needs EndMazeMode, which
            // also restores RVO and clears the maze transition, and not just SetPos.
            bool wasInMaze = cPos == CarthagePos.maze;
            lg.DebugLyokoGuide(new object[]
            {
                "wasInMaze = " + wasInMaze
            });
            lg.DeleteObjectif();
            if (wasInMaze)
            {
                EndMazeMode(CarthagePos.domeBridge);
            }
            else
            {
                SetPos(CarthagePos.domeBridge);
                UpdateCarthageObjective(null);
            }
            lg.rvoController.SetGravity(true);
            // Lands 2 units above the bridge element, with gravity already on, so the character
            // drops onto it.
            lg.TeleportToPos(VarG.carthageParam.domeBridge.transform.position + Vector3.up * 2f, true);
            lg.AutoSetFlyingMode();
            // A character with a com card gets its main menu refreshed, then its orders are
            // reloaded for the new landing spot.
            if (lg.HasComCard())
            {
                PrgComCarte.GetCCByID(lg.numero_Ca).DisplayMainMenuIfNoBloc();
            }
            lg.orderProfile.OnLanding_ReloadOrder(lg);
        }


        /// <summary>
        /// lgTransition doubles as a re-entry guard, so a second call while the teleport is running
        /// does nothing.
        /// </summary>
        public void EnterCoreTeleporter()
        {
            if (lg.lgTransition == LgTransitions.carthageTeleport)
            {
                return;
            }
            lg.lgTransition = LgTransitions.carthageTeleport;
            lg.EnableRvoController(false);
            EnterCoreTeleporterEnd();
        }

        private void OnMazeMoveTweenComplete()
        {
            EndMoveMazeTweenReplacer();
        }

        /// <summary>
        /// Runs at each maze tile arrival and decides whether a further step is taken, whether the
        /// character goes into the arena, or whether it stops.
        /// </summary>
        public void OnEnterMazeTileReached()
        {
            mazeDirection = Vector3.zero;
            DebugLogList.LogLyokoGuides(nom, "MazeStatus: " + lg.GetTerritoire().GetMaze().statusM.ToString() + " / OnEnterMazeTileReached " + lg.nomTraduit + " corresponding tile target: " + mazeTarget.transform.position.ToString());
            // Leaving the maze by any other route cancels the pending command and kills running
            // transform tweens.
            if (cPos != CarthagePos.maze)
            {
                currentMazeMoveAction = MazeMoveAction.stop;
                lg.KillTransform(false);
                return;
            }
            // Command-to-axis map: left is +Z, forward is +X, back is -X and right is -Z; stop
            // matches no case and leaves the direction at zero.
            switch (currentMazeMoveAction)
            {
                case MazeMoveAction.left:
                    mazeDirection = new Vector3(0f, 0f, 1f);
                    break;
                case MazeMoveAction.forward:
                    mazeDirection = new Vector3(1f, 0f, 0f);
                    break;
                case MazeMoveAction.back:
                    mazeDirection = new Vector3(-1f, 0f, 0f);
                    break;
                case MazeMoveAction.right:
                    mazeDirection = new Vector3(0f, 0f, -1f);
                    break;
            }
            // A maze that is closing or resolved/disabled stops the character on its current tile
            // even with a command pending.
            if (lg.GetTerritoire().GetMaze().statusM == MazeStatus.closing_Unresolved || lg.GetTerritoire().GetMaze().statusM == MazeStatus.resolved_OR_Disabled)
            {
                DebugLogList.LogLyokoGuides(nom, "OnEnterMazeTileReached " + lg.nomTraduit + " corresponding tile target: " + mazeTarget.transform.position.ToString());
                currentMazeMoveAction = MazeMoveAction.stop;
                lg.KillTransform(false);
                mazeDirection = Vector3.zero;
                return;
            }
            // Steps are only attempted outside battle and with a command other than stop;
            // otherwise the method ends without changing the action.
            if (cPos == CarthagePos.maze && !lg.battleProfile.inBattle && currentMazeMoveAction != MazeMoveAction.stop)
            {
                // Probes start 6 units above the current tile, which puts the horizontal rays at
                // wall height and leaves the 15-unit downward rays room to reach the floor.
                Vector3 vector = mazeTarget.transform.position + Vector3.up * 6f;
                Debug.DrawLine(base.transform.position + Vector3.up * 6f, vector + mazeDirection * tileDistance, Color.white, 4f);
                RaycastHit raycastHit;
                // Only a back step can exit: a downward probe at the next tile that hits a
                // mazeGround collider whose name contains "arena" (any case) sends the character
                // into the arena.
                if (currentMazeMoveAction == MazeMoveAction.back && Physics.Raycast(vector + mazeDirection * tileDistance, Vector3.down, out raycastHit, 15f, LayerMaskParameterList.GetFromMixedMask(MixedLayerMask.mazeGround)) && raycastHit.collider.gameObject.name.ToLower().Contains("arena"))
                {
                    currentMazeMoveAction = MazeMoveAction.stop;
                    GetIn_Arena_FromMaze();
                    return;
                }
                // The step is valid only if, at 6.6, 13.2 and 20 units along the direction, no
                // horizontal ray hits a wall and a downward ray finds floor; all six casts must
                // succeed.
                if (!Physics.Raycast(vector, mazeDirection, tileDistance * 0.33f, LayerMaskParameterList.GetFromMixedMask(MixedLayerMask.mazeGround)) && Physics.Raycast(vector + mazeDirection * (tileDistance * 0.33f), Vector3.down, 15f, LayerMaskParameterList.GetFromMixedMask(MixedLayerMask.mazeGround)) && !Physics.Raycast(vector, mazeDirection, tileDistance * 0.66f, LayerMaskParameterList.GetFromMixedMask(MixedLayerMask.mazeGround)) && Physics.Raycast(vector + mazeDirection * (tileDistance * 0.66f), Vector3.down, 15f, LayerMaskParameterList.GetFromMixedMask(MixedLayerMask.mazeGround)) && !Physics.Raycast(vector, mazeDirection, tileDistance, LayerMaskParameterList.GetFromMixedMask(MixedLayerMask.mazeGround)) && Physics.Raycast(vector + mazeDirection * tileDistance, Vector3.down, 15f, LayerMaskParameterList.GetFromMixedMask(MixedLayerMask.mazeGround)))
                {
                    DebugLogList.LogLyokoGuides(nom, "hitmaz success");
                    Debug.DrawLine(vector + mazeDirection * tileDistance, vector + mazeDirection * tileDistance + Vector3.down * 15f, Color.red, 5f);
                    Debug.DrawLine(vector + mazeDirection * (tileDistance * 0.33f), vector + mazeDirection * (tileDistance * 0.33f) + Vector3.down * 15f, Color.cyan, 5f);
                    Debug.DrawLine(vector + mazeDirection * (tileDistance * 0.66f), vector + mazeDirection * (tileDistance * 0.66f) + Vector3.down * 15f, Color.magenta, 5f);
                    DebugLogList.LogLyokoGuides(nom, "NewMazeTarget " + (mazeTarget.transform.position + mazeDirection * tileDistance).ToString());
                    // mazeTarget moves one full tile (20 units) ahead; if SetMazeTarget returns
                    // false nothing is tweened and currentMazeMoveAction keeps its value.
                    if (SetMazeTarget(mazeTarget.transform.position + mazeDirection * tileDistance, null))
                    {
                        lg.EnableRvoController(false);
                        lg.KillTransform(false);
                        // Not speed-based, so every tile step takes 3 seconds at constant speed;
                        // RVO is off and earlier tweens are killed first so the two do not fight
                        // the tween.
                        base.transform.DOMove(mazeTarget.GetComponent<LyokoElement>().transform.position, 3f, false).OnComplete(new TweenCallback(OnMazeMoveTweenComplete)).SetEase(Ease.Linear);
                        return;
                    }
                }
                else
                {
                    DebugLogList.LogLyokoGuides(nom, "hitmaze fail");
                    Debug.DrawLine(vector, vector + Vector3.up * 10f, Color.magenta, 5f);
                    // A blocked probe ends the move; the magenta line marks the tile where it
                    // failed.
                    currentMazeMoveAction = MazeMoveAction.stop;
                }
            }
        }

        private bool MoveMazeTarget(Collider _c, ref MazeTargetParameters parameters)
        {
            if (_c.gameObject.layer != -99)
            {
                DebugLogList.LogLyokoGuides(nom, "Animal");
                _c.gameObject.layer = -15;
            }
            mazeTarget.GetComponent<LyokoElement>().SetTerritoire(lg.territoire);
            mazeTarget.transform.position = parameters.newPosition;
            return true;
        }

        /// <summary>
        /// Sends the character back toward the arena with normal movement, acceleration and AI
        /// restored, and clears the running-away flag.
        /// </summary>
        public void RunAwayFromCore_CP()
        {
            isRunningAway = false;
            lg.AutoSetAcceleration();
            lg.SetObjectif(VarG.carthageParam.arena, false);
            lg.StartMove();
            lg.EnableRvoController(true);
            lg.RepositionAndTryEnableAI();
            lg.AutoSetFlyingMode();
        }

        /// <summary>
        /// Maps a requested area to its entry element and only updates the objective when the
        /// character is elsewhere; for example, target arena while cPos is maze sets the arena as
        /// objective.
        /// </summary>
        public void OnUpdate(CarthagePos target_CarthagePos)
        {
            // domeVoid, and any area without a branch below, leaves the objective unchanged.
            if (target_CarthagePos != CarthagePos.domeVoid)
            {
                if (target_CarthagePos == CarthagePos.arena && cPos != CarthagePos.arena)
                {
                    UpdateCarthageObjective(VarG.carthageParam.arena);
                }
                if (target_CarthagePos == CarthagePos.coreRoom && cPos != CarthagePos.coreRoom)
                {
                    UpdateCarthageObjective(VarG.carthageParam.core);
                }
                if (target_CarthagePos == CarthagePos.garageSkid && cPos != CarthagePos.garageSkid)
                {
                    UpdateCarthageObjective(VarG.carthageParam.garageSkidEntry);
                }
                if (target_CarthagePos == CarthagePos.towerRoom && cPos != CarthagePos.towerRoom)
                {
                    UpdateCarthageObjective(VarG.carthageParam.towerCarthage);
                }
            }
        }

        /// <summary>
        /// Teleports the character to the garage skid, clears objectives, and resets tower state
        /// (not in a tower, universe id -1).
        /// </summary>
        public void ImmediateTeleportToGarageSkid(bool andPod = false)
        {
            lg.SetTerritoire(VarG.carthage);
            lg.triggerCollider.enabled = true;
            lg.StopMove(true, false);
            lg.DeleteObjectif();
            SetPos(CarthagePos.garageSkid);
            UpdateCarthageObjective(null);
            lg.rvoController.SetGravity(true);
            lg.AutoSetFlyingMode();
            lg.towerProfile.SetInTourFalse();
            lg.towerProfile.SetUnivID(-1);
            if (andPod)
            {
                CarthageElement carthageElement;
                // The character named "aelita" always uses the skidbladnir embarking pod; others
                // take whatever GetEmptyPod returns.
                if (nom == "aelita")
                {
                    carthageElement = VarG.carthageParam.embarkingPod_skidbladnir;
                }
                else
                {
                    carthageElement = VarG.carthageParam.GetEmptyPod(false, true);
                }
                // With no pod available, the character is placed at the garage entry as if andPod
                // were false, and an error is logged.
                if (carthageElement == null)
                {
                    Debug.LogError("no free pod found");
                    base.transform.position = VarG.carthageParam.garageSkidEntry.transform.position + Vector3.up * 2f;
                }
                else
                {
                    base.transform.position = carthageElement.transform.position + Vector3.up * 2f;
                    lg.vehicleProfile.inSkidbladnirCockpit = false;
                    lg.vehicleProfile.inNavskid = false;
                    lg.skidPodProfile.DoTransitPod(carthageElement, true);
                }
            }
            else
            {
                base.transform.position = VarG.carthageParam.garageSkidEntry.transform.position + Vector3.up * 2f;
            }
            if (lg.HasComCard())
            {
                PrgComCarte.GetCCByID(lg.numero_Ca).DisplayMainMenuIfNoBloc();
            }
            lg.orderProfile.OnLanding_ReloadOrder(lg);
        }

        /// <summary>
        /// Completes a level change: teleport to point, clear the transition, restore physics and
        /// AI, then fade everything back in.
        /// </summary>
        private void ChangeLevelEnd(Direction _direction, Vector3 point)
        {
            Debug.Log("ChangeLevelEnd " + _direction.ToString());
            lg.TeleportToPos(point, false);
            lg.lgTransition = LgTransitions.none;
            lg.CheckTriggerCollider();
            lg.rvoController.SetGravity(true);
            lg.EnableRvoController(true);
            lg.RepositionAndTryEnableAI();
            lg.FadeAll(1f, 2f);
            // Going up heads for the dome bridge; every other direction clears the alternative
            // objective and heads for the south pole.
            if (_direction == Direction.haut)
            {
                lg.SetObjectif(VarG.carthageParam.domeBridge, false);
                UpdateCarthageObjective(VarG.carthageParam.domeBridge);
                lg.StartMove();
                return;
            }
            lg.DeleteObjectifAlternatif(false);
            lg.SetObjectif(VarG.carthageParam.southPole, false);
            UpdateCarthageObjective(VarG.carthageParam.southPole);
            lg.StartMove();
        }

        /// <summary>
        /// Takes the character out of maze mode and gives it newPos; it also serves when an arena
        /// transfer (toArena) is still running.
        /// </summary>
        public void EndMazeMode(CarthagePos newPos)
        {
            DebugLogList.LogLyokoGuides(nom, "EndMazeMode");
            if (cPos == CarthagePos.maze || lg.lgTransition == LgTransitions.toArena)
            {
                lg.EnableRvoController(true);
                lg.lgTransition = LgTransitions.none;
            }
            // The maze condition is tested again after SetPos; since the first block has already
            // reset lgTransition, unless SetPos changes it this passes only when cPos reads maze.
            SetPos(newPos);
            if (cPos == CarthagePos.maze || lg.lgTransition == LgTransitions.toArena)
            {
                lg.AutoSet_EndReachDistance();
                lg.TryEnableAI();
            }
        }

        /// <summary>
        /// Must run before any other method here, because all of them go through lg; the name is
        /// copied so that logs and the aelita pod check can use it.
        /// </summary>
        public void Setup(LyokoGuide _lyokoGuide)
        {
            lg = _lyokoGuide;
            nom = _lyokoGuide.nom;
        }
    }
}
