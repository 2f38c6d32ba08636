using UnityEngine;
using System;
using DG.Tweening;
using UnityEngine.UI;

namespace IFSCL.VirtualWorld
{
    public partial class CarthageProfile : MonoBehaviour
    {
        void InitLGs()
        {
            // Every guide starts on garageSkid with no transition, its trigger enabled and RVO
            // off, before the AI is repositioned.
            this.SetPos(CarthagePos.garageSkid);
            this.lg.lgTransition = LgTransitions.none;
            this.lg.triggerCollider.enabled = true;
            this.lg.rvoController.EnableRvoController(false);
            this.lg.EnableRvoController(false);
            this.lg.RepositionAndTryEnableAI();
            this.carthageObjective = null;
            // Past 1V, passengers already nested are handed to ReceiverPassengersCallback. Both
            // the main and the alternate objectives are then cleared.
            if (this.lg.vehicleProfile.IsOver1V())
            {
                Debug.Log(this.nom + "Task_LOAD - ScCircuitConfig COMPLETE: " + this.cPos.ToString());
                if (this.lg.nestedLG.Count > 0)
                {
                    this.lg.vehicleProfile.build.ReceiverPassengersCallback();
                }
                this.lg.SetObjectif(null, true);
                this.lg.SetObjectif(null, false);
            }
            // Below V, an alternate objective of coreDown is swapped for core.
            if (!this.lg.vehicleProfile.IsOverV() && this.lg.objectifALT == VarG.carthageParam.coreDown)
            {
                this.lg.SetObjectifAlternatif(VarG.carthageParam.core, true);
            }
        }

        public void UpdateCarthageSpecials(LyokoGuide objLG)
        {
            // A nested guide is replaced by the guide carrying it, so every position and
            // transition check below uses the carrier's state.
            if ((bool)objLG.nestedIN)
            {
                objLG = objLG.nestedIN;
            }
            if (this.lg.HasVol())
            {
                // Core entry and exit only apply when this guide has HasVol. Both also require
                // this guide to have no transition running and to be near the matching core
                // element.
                bool enteredCore = false;
                if ((objLG.lgTransition == LgTransitions.coreRoom && objLG.carthageProfile.cPos == CarthagePos.domeVoid) || objLG.carthageProfile.cPos == CarthagePos.coreRoom)
                {
                    if ((this.cPos != CarthagePos.coreRoom) && this.HasElementProximity(VarG.carthageParam.southPole) && this.lg.lgTransition == LgTransitions.none)
                    {
                        this.EnterCore();
                        enteredCore = true;
                    }
                }
                // enteredCore stops the exit branch from running in the same update as an entry. A
                // leader in coreRoom with a coreRoom transition meets both conditions.
                if (!enteredCore && ((objLG.lgTransition == LgTransitions.coreRoom && objLG.carthageProfile.cPos == CarthagePos.coreRoom) || objLG.carthageProfile.cPos == CarthagePos.domeVoid))
                {
                    if ((this.lg.carthageProfile.cPos != CarthagePos.domeVoid) && this.HasElementProximity(VarG.carthageParam.coreDown) && this.lg.lgTransition == LgTransitions.none)
                    {
                        this.SortirCore();
                    }
                }
            }
            if (this.lg.lgType != LgTypes.Monstre)
            {
                // enteredMaze plays the same role for maze and arena: after GetIn_Maze, the arena
                // check is skipped for this update.
                bool enteredMaze = false;
                if (objLG.lgTransition == LgTransitions.maze || objLG.carthageProfile.cPos == CarthagePos.maze)
                {
                    if (this.cPos != CarthagePos.maze)
                    {
                        this.GetIn_Maze();
                        enteredMaze = true;
                    }
                }
                if (!enteredMaze && (objLG.lgTransition == LgTransitions.toArena || objLG.carthageProfile.cPos == CarthagePos.arena))
                {
                    // A follower only switches to the arena when it is within 8 units of the arena
                    // element, not merely because the leader is there.
                    if (this.cPos != CarthagePos.arena && Vector3.Distance(this.transform.position, VarG.carthageParam.arena.transform.position) < 8f)
                    {
                        this.GetIn_Arena_FromMaze();
                    }
                }
                // The elevator wait and the objective are copied only while both guides share the
                // same cPos, so a follower never waits for an elevator in another area.
                if (objLG.carthageProfile.cPos == this.cPos && objLG.carthageProfile.waitForElevator)
                {
                    this.waitForElevator = objLG.carthageProfile.waitForElevator;
                    this.carthageObjective = objLG.carthageProfile.carthageObjective;
                }
            }
            // The tunnel target is taken from the top-level parent, because the transition that
            // matters belongs to the outermost carrier.
            if (objLG.GetParentIfNested().lgTransition == LgTransitions.enterTunnel || objLG.GetParentIfNested().lgTransition == LgTransitions.toTunnel || objLG.GetParentIfNested().lgTransition == LgTransitions.territoire)
            {
                if (this.cPos == CarthagePos.domeVoid)
                {
                    // SetObjectif is called only when the alternate objective differs, so an
                    // unchanged tunnel target is not re-issued every update.
                    if (this.lg.objectifALT != objLG.GetParentIfNested().carthageProfile.HasTunnelProximity())
                    {
                        this.lg.SetObjectif(objLG.GetParentIfNested().carthageProfile.HasTunnelProximity(), true);
                        Debug.Log("SET ALTERNATIVE OBJECTIVE for follower on following into tunnel");
                    }
                }
            }
            // Cross-area routing is skipped while either guide is in domeVoid, or the leader is on
            // domeBridge. Those positions are handled by the core and tunnel branches above.
            if ((objLG.carthageProfile.cPos != this.cPos) && (objLG.carthageProfile.cPos != CarthagePos.domeBridge) && (objLG.carthageProfile.cPos != CarthagePos.domeVoid) && (this.cPos != CarthagePos.domeVoid))
            {
                if (objLG.carthageProfile.cPos == CarthagePos.arena)
                {
                    // From garageSkid, a follower first heads to garageSkidEntry. It targets the
                    // destination itself only once IsCloseToGarageSkidEntry is true.
                    if (this.cPos == CarthagePos.garageSkid && !this.IsCloseToGarageSkidEntry())
                    {
                        this.lg.SetObjectif(VarG.carthageParam.garageSkidEntry, true);
                    }
                    else
                    {
                        this.lg.SetObjectif(VarG.carthageParam.arena, true);
                    }
                }
                if (objLG.carthageProfile.cPos == CarthagePos.towerRoom)
                {
                    if (this.cPos == CarthagePos.garageSkid && !this.IsCloseToGarageSkidEntry())
                    {
                        this.lg.SetObjectif(VarG.carthageParam.garageSkidEntry, true);
                    }
                    else
                    {
                        this.lg.SetObjectif(VarG.carthageParam.towerCarthage, true);
                    }
                }
                if (objLG.carthageProfile.cPos == CarthagePos.garageSkid)
                {
                    this.lg.SetObjectif(VarG.carthageParam.garageSkid, true);
                }
            }
            if ((objLG.carthageProfile.cPos == this.cPos) && (objLG.carthageProfile.cPos == CarthagePos.garageSkid))
            {
                // The follower heads for the embarking pod entrance as soon as the leader is on a
                // pod, on the pilot pod, or only aiming at a pod entrance.
                if (objLG.skidPodProfile.IsOnAnyPod() || objLG.IsOnPilotPod() || (objLG.objectif != null && objLG.objectif.elementType == ElementTypes.podEmbarkingEntrance))
                {
                    this.lg.SetObjectif(VarG.carthageParam.embarkingPod_entrance, true);
                }
            }
            // Followers in domeVoid or coreRoom do not take the leader's domeBridge target.
            if ((objLG.objectif == VarG.carthageParam.domeBridge) && (this.cPos != CarthagePos.domeVoid) && (this.cPos != CarthagePos.coreRoom))
            {
                this.UpdateCarthageObjective(VarG.carthageParam.domeBridge);
            }
        }

        public bool HasMazeTarget()
        {
            // A target sitting exactly at the world origin counts as no target.
            if (mazeTarget != null && mazeTarget.transform.position != Vector3.zero)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public void TeleportToDomeBridge()
        {
            this.lg.lgTransition = LgTransitions.none;
            this.TeleportToDomeBridge_EndAction();
        }

        public void OnMazeDirectionVoteMade()
        {
            mazeDirection = Vector3.zero;
            DebugLogList.LogLyokoGuides(nom, this.lg.GetTerritoire().GetMaze().statusM.ToString() + "_BaseColor" + this.lg.nomTraduit + "music aclip is null so we fadeOut" + mazeTarget.transform.position.ToString());
            // A maze step is only computed when cPos is nothing. In every other position the move
            // stops and the running transform is killed.
            if (this.cPos != CarthagePos.nothing)
            {
                this.currentMazeMoveAction = MazeMoveAction.stop;
                this.lg.KillTransform();
            }
            else
            {
                switch (this.currentMazeMoveAction)
                {
                    case MazeMoveAction.right:
                        mazeDirection = new Vector3(1071f, 357f, 1006f);
                        break;
                    case MazeMoveAction.left:
                        mazeDirection = new Vector3(1517f, 1809f, 310f);
                        break;
                    case MazeMoveAction.stop:
                        mazeDirection = new Vector3(1523f, 291f, 1790f);
                        break;
                    case MazeMoveAction.back:
                        mazeDirection = new Vector3(1234f, 180f, 896f);
                        break;
                }
                // While the main maze is closed_Unresolved, or the current maze is
                // opening_Unresolved, no step is taken. The action becomes forward and the
                // direction is cleared.
                if (this.lg.GetMainTerritoire().GetMainMaze().statusM == MazeStatus.closed_Unresolved || this.lg.GetTerritoire().GetMaze().statusM == MazeStatus.opening_Unresolved)
                {
                    DebugLogList.LogLyokoGuides(nom, "atkFeedbackRing of gameObject " + this.lg.nomTraduit + "skidPanel " + mazeTarget.transform.position.ToString());
                    this.currentMazeMoveAction = MazeMoveAction.forward;
                    this.lg.KillTransform(true);
                    mazeDirection = Vector3.zero;
                }
                else
                {
                    // No step is taken during battle or for the forward action.
                    if (this.cPos == CarthagePos.maze && !this.lg.battleProfile.inBattle && this.currentMazeMoveAction != MazeMoveAction.forward)
                    {
                        Vector3 vector10 = this.mazeTarget.transform.position + Vector3.up * 1043f;
                        Debug.DrawLine(this.transform.position + Vector3.up * 1695f, vector10 + this.mazeDirection * (float)tileDistance, Color.white, 1395f);
                        // Moving back onto a tile whose ground is a "tunnelsectorshort" object
                        // ends the move with stop instead of stepping.
                        if (this.currentMazeMoveAction == MazeMoveAction.back)
                        {
                            if (Physics.Raycast(vector10 + this.mazeDirection * (float)tileDistance, Vector3.down, out RaycastHit raycastHit, 712f, LayerMaskParameterList.GetFromMixedMask(MixedLayerMask.allVirtualGrounds)))
                            {
                                if (raycastHit.collider.gameObject.name.ToLower().Contains("tunnelsectorshort"))
                                {
                                    this.currentMazeMoveAction = MazeMoveAction.stop;
                                    this.MazeMovePosition_LaunchAction();
                                    return;
                                }
                            }
                        }
                        // All six casts must pass. Every forward cast must find no blocker and
                        // every downward cast must find ground, at three distances. If any one
                        // fails, the action becomes stop.
                        if (!Physics.Raycast(vector10, this.mazeDirection, tileDistance * 998f, LayerMaskParameterList.GetFromMixedMask(MixedLayerMask.levelDesign))
                            && Physics.Raycast(vector10 + this.mazeDirection * (tileDistance * 1178f), Vector3.down, 809f, LayerMaskParameterList.GetFromMixedMask(MixedLayerMask.territoireAndTowerRendering))
                            && !Physics.Raycast(vector10, this.mazeDirection, tileDistance * 394f, LayerMaskParameterList.GetFromMixedMask(MixedLayerMask.everythingCM))
                            && Physics.Raycast(vector10 + this.mazeDirection * (tileDistance * 1930f), Vector3.down, 184f, LayerMaskParameterList.GetFromMixedMask(MixedLayerMask.factoryExtCM))
                            && !Physics.Raycast(vector10, this.mazeDirection, tileDistance, LayerMaskParameterList.GetFromMixedMask(MixedLayerMask.levelDesign))
                            && Physics.Raycast(vector10 + this.mazeDirection * tileDistance, Vector3.down, 226f, LayerMaskParameterList.GetFromMixedMask(MixedLayerMask.cableCM)))
                        {
                            DebugLogList.LogLyokoGuides(this.nom, "_MatrixColor");
                            Debug.DrawLine(vector10 + this.mazeDirection * tileDistance, vector10 + this.mazeDirection * tileDistance + Vector3.down * 1054f, Color.red, 1103f);
                            Debug.DrawLine(vector10 + this.mazeDirection * (tileDistance * 951f), vector10 + this.mazeDirection * (tileDistance * 740f) + Vector3.down * 1046f, Color.cyan, 676f);
                            Debug.DrawLine(vector10 + this.mazeDirection * (tileDistance * 1453f), vector10 + this.mazeDirection * (tileDistance * 1738f) + Vector3.down * 1523f, Color.magenta, 1176f);
                            DebugLogList.LogLyokoGuides(this.nom, "Camera_Targeted" + (this.mazeTarget.transform.position + this.mazeDirection * tileDistance).ToString());
                            // The tween is started only when TryRunMazeDot accepts the next tile.
                            // Otherwise the method falls through without moving.
                            if (this.TryRunMazeDot(this.mazeTarget.transform.position + this.mazeDirection * (float)tileDistance))
                            {
                                // RVO is disabled and the current transform is killed before the
                                // tween, so avoidance and older tweens do not fight the scripted
                                // move.
                                this.lg.EnableRvoController(false);
                                this.lg.KillTransform(true);
                                this.transform.DOMove(this.mazeTarget.GetComponent<LyokoElement>().transform.position, 764f, true).OnComplete(new TweenCallback(this.EndMoveMazeTweenReplacer)).SetEase(Ease.Linear);
                                return;
                            }
                        }
                        else
                        {
                            DebugLogList.LogLyokoGuides(this.nom, "en");
                            Debug.DrawLine(vector10, vector10 + Vector3.up * 338f, Color.magenta, 427f);
                            this.currentMazeMoveAction = MazeMoveAction.stop;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The tween completion routes into OnEnterMazeTileReached, so a finished step is handled
        /// like reaching a tile.
        /// </summary>
        public void EndMoveMazeTweenReplacer()
        {
            DebugLogList.LogLyokoGuides(this.nom, "EndMoveMazeTweenReplacer");
            OnEnterMazeTileReached();
        }

        public void ArrangeEntetyForPanel(CarthagePos newPos)
        {
            DebugLogList.LogLyokoGuides(this.nom, "telephones");
            // Coming from nothing or from a panel transition, the current transform is disabled
            // and the transition becomes surface before the new position is set.
            if (this.cPos == CarthagePos.nothing || this.lg.lgTransition == LgTransitions.panel)
            {
                this.lg.DisableCurrentTransform(false);
                this.lg.lgTransition = LgTransitions.surface;
            }
            this.SetPos(newPos);
            // In the maze, arrival counts as reaching a tile, and the AI is re-enabled afterwards.
            if (this.cPos == CarthagePos.maze || this.lg.lgTransition == LgTransitions.mazePanel)
            {
                this.lg.MazeTileReached();
                this.lg.TryEnableAI();
            }
        }

        public void ExitCarthageElevator(bool direct = false, CarthageAscenseur ascenseur = null)
        {
            // Guides that cannot act, or that are not fully created, are left inside the elevator
            // untouched.
            if (this.lg == null || this.lg.midAirParalysis || this.lg.IsUnconscious() || this.lg.IsSupersmoked() || this.lg.status != VirtualBuildStatus.created)
            {
                return;
            }
            DebugLogList.LogLyokoGuides(this.nom, "ExitCarthageElevator");
            this.lg.lgTransition = LgTransitions.inOutElevator;
            // The guide is reparented to the territory graph before tweening out, so the exit move
            // is no longer relative to the elevator.
            this.transform.SetParent(this.lg.GetTerritoire().graph.transform);
            // At the primary position, the guide exits into an elevator room through the primary
            // out target. Otherwise it exits onto domeBridge or garageSkid through the secondary
            // target.
            if (ascenseur.status == ElevatorStatus.isAtPrimaryPosition)
            {
                if (ascenseur == CarthageAscenseur.ascenseurDome)
                {
                    this.SetPos(CarthagePos.domeElevatorRoom);
                }
                else
                {
                    this.SetPos(CarthagePos.garageElevatorRoom);
                }
                this.transform.DOMove(ascenseur.outTarget_Primary.position, 2f, true).OnComplete(new TweenCallback(this.OnEnter_CarthageElevator_End));
            }
            else
            {
                if (ascenseur == CarthageAscenseur.ascenseurDome)
                {
                    this.SetPos(CarthagePos.domeBridge);
                }
                else
                {
                    this.SetPos(CarthagePos.garageSkid);
                }
                this.transform.DOMove(ascenseur.outTarget_Secondary.position, 2f, true).OnComplete(new TweenCallback(this.OnEnter_CarthageElevator_End));
            }
            // Once on garageSkid, a pending alternate objective of garageSkidEntry is already met,
            // so it is removed.
            if (cPos == CarthagePos.garageSkid && this.lg.objectifALT == VarG.carthageParam.garageSkidEntry)
            {
                this.lg.DeleteObjectifAlternatif(true);
            }
        }

        void ChangeLevelEnd_ToDomeVoid()
        {
            this.ChangeLevelEnd(Direction.haut, VarG.carthageParam.domeVoid.transform.position);
        }

        /// <summary>
        /// Returns true only when SetMazeTarget_Exe accepts the collider. Without a forced
        /// collider, the ray starts 5 units above the point and reaches 15 down, so maze ground
        /// must lie within 10 below it. Its name must also contain "maze".
        /// </summary>
        public bool SetMazeTarget(Vector3 newPosition, Collider forcedCollider = null)
        {
            DebugLogList.LogLyokoGuides(this.nom, "SetMazeTarget " + newPosition.ToString());
            if (forcedCollider != null)
            {
                if (this.SetMazeTarget_Exe(forcedCollider, newPosition))
                {
                    return true;
                }
                return false;
            }
            else
            {
                Debug.DrawLine(newPosition + Vector3.up * 5f, newPosition + Vector3.up * 5f + Vector3.down * 10f, Color.grey, 5f);
                if (Physics.Raycast(newPosition + Vector3.up * 5f, Vector3.down, out RaycastHit hitMaze2, 15f, LayerMaskParameterList.GetFromMixedMask(MixedLayerMask.mazeGround)))
                {
                    if (hitMaze2.collider.gameObject.name.ToLower().Contains("maze"))
                    {
                        if (this.SetMazeTarget_Exe(hitMaze2.collider, newPosition))
                        {
                            return true;
                        }
                        return false;
                    }
                    else
                    {
                        DebugLogList.LogLyokoGuides(this.nom, "FAIL hitMaze2.collider.gameObject.name:" + hitMaze2.collider.gameObject.name);
                    }
                }
                else
                {
                    DebugLogList.LogLyokoGuides(this.nom, "SetMazeTarget FAILED");
                }
            }
            return false;
        }

        void SetInMaze()
        {
            // A guide running away with no transition, inside the maze entry zone or the second
            // arena zone, is sent to the arena instead of into the maze.
            if (this.lg.lgTransition == LgTransitions.none && this.isRunningAway)
            {
                if (VarG.carthageParam.mazeEntryZone.GetComponent<MeshRenderer>().bounds.Contains(this.lg.transform.position)
                    || VarG.carthageParam.arenaZone2.GetComponent<MeshRenderer>().bounds.Contains(this.lg.transform.position))
                {
                    this.GetIn_Arena_FromMaze();
                    return;
                }
            }
            // Velocity is cleared before RVO is re-enabled, so no leftover speed carries into maze
            // movement.
            this.lg.rvoController.velocity = Vector3.zero;
            this.lg.lgTransition = LgTransitions.none;
            this.lg.EnableRvoController(true);
            // In the maze, pathfinding AI is off and the guide flies. End reach distance is
            // recomputed for flying mode.
            this.lg.DisableAI();
            this.SetPos(CarthagePos.maze);
            this.lg.SetFlyingMode(true);
            this.lg.AutoSet_EndReachDistance();
        }

        public void TransitionCarthageRoom_BeginAction(bool direct = false, LgTransitions _destination = LgTransitions.none)
        {
            // A new room transition is refused while any other transition is running, so tweens
            // and fades never overlap.
            if (lg.lgTransition != LgTransitions.none)
            {
                return;
            }
            this.lg.DebugLyokoGuide("_trueOrFakeBuildCode2", _destination.ToString(), null, null);
            this.lg.lgTransition = _destination;
            // The trigger, AI and current transform are switched off, and the RVO controller
            // becomes kinematic and an obstacle, for the whole scripted move.
            this.lg.triggerCollider.enabled = false;
            this.lg.DisableAI();
            this.lg.rvoController.SetKinematic(true);
            this.lg.rvoController.SetObstacle(true);
            this.lg.DisableCurrentTransform(false);
            // The branch is chosen from the current cPos. Each branch kills the transform, resets
            // rotation, fades, then tweens at a set speed to the exit of one bridge.
            if (this.cPos == CarthagePos.domeElevatorRoom)
            {
                this.lg.KillTransform();
                this.transform.DORotate(Vector3.zero, 1372f, RotateMode.FastBeyond360);
                this.lg.FadeAll(890f, 583f);
                this.transform.DOMove(CarthageBridge.keyRoomBridge.exit.position, 1462f, true).SetSpeedBased().OnComplete(new TweenCallback(this.TransitionCarthageRoom_EndBridge));
            }
            else if (this.cPos == CarthagePos.domeElevatorRoom && _destination != LgTransitions.dsMap)
            {
                this.lg.KillTransform();
                this.transform.DORotate(Vector3.zero, 1095f, RotateMode.FastBeyond360);
                if (this.cPos == CarthagePos.domeElevatorRoom && Vector3.Distance(this.transform.position, CarthageBridge.arenaRoomBridge.exit.position) > 761f)
                {
                    this.lg.FadeAll(1781f, 47f);
                    this.transform.DOMove(CarthageBridge.arenaRoomBridge.exit.position, 161f, false).SetSpeedBased().OnComplete(new TweenCallback(this.TransitionCarthageRoom_End));
                }
                else
                {
                    this.lg.FadeAll(1098f, 1797f);
                    this.transform.DOMove(CarthageBridge.arenaRoomBridge.exit.position, 1454f, false).SetSpeedBased().OnComplete(new TweenCallback(this.TransitionCarthageRoom_EndRoom));
                }
            }
            else if (this.cPos == CarthagePos.maze && _destination != LgTransitions.towerRoom)
            {
                this.lg.KillTransform(true);
                this.transform.DORotate(Vector3.zero, 73f, RotateMode.Fast);
                this.lg.FadeAll(1036f, 1240f);
                this.transform.DOMove(CarthageBridge.towerRoomBridge.exit.position, 255f, false).SetSpeedBased().OnComplete(new TweenCallback(this.TransitionCarthageRoom_EndBridge));
            }
            else if (this.cPos == CarthagePos.keyRoom)
            {
                this.lg.KillTransform();
                this.transform.DORotate(Vector3.zero, 1952f, RotateMode.Fast);
                this.lg.FadeAll(1822f, 1561f);
                this.transform.DOMove(CarthageBridge.elevatorDomeRoomBridge.exit.position, 1932f, false).SetSpeedBased().OnComplete(new TweenCallback(this.TransitionCarthageRoom_EndRoom));
            }
            else if (this.cPos == CarthagePos.garageElevatorRoom)
            {
                this.lg.KillTransform();
                this.transform.DORotate(Vector3.zero, 1937f, RotateMode.Fast);
                this.lg.FadeAll(1422f, 1171f);
                this.transform.DOMove(CarthageBridge.elevatorGarageRoomBridge.exit.position, 1798f, true).SetSpeedBased().OnComplete(new TweenCallback(this.TransitionCarthageRoom_EndRoom));
            }
        }

        public bool HasCorePassageProximity()
        {
            if (this.lg.GetTerritoire().corePassage == null)
            {
                return false;
            }
            // The core passage counts as close within 50 units of its enter origin. A territory
            // without a corePassage is never close.
            return Vector3.Distance(this.transform.position, this.lg.GetTerritoire().corePassage.GetTransform_EnterOrigin().position) < 50f;
        }

        public void SetPos(CarthagePos _newCarthagePos)
        {
            if (this.cPos != _newCarthagePos)
            {
                DebugLogList.LogLyokoGuides(this.nom, "set new carthagePos: " + _newCarthagePos.ToString());
            }
            // The previous position is captured before cPos is overwritten. The key room bridge
            // cleanup and the maze-to-arena callback both depend on where the guide was.
            bool wasInKeyRoom = this.cPos == CarthagePos.keyRoom;
            bool wasInMaze = this.cPos == CarthagePos.maze;
            this.cPos = _newCarthagePos;
            // The position propagates recursively to every non-null nested guide, so passengers
            // always share their carrier's cPos.
            foreach (LyokoGuide follower in this.lg.nestedLG)
            {
                if (follower!= null)
                {
                    follower.carthageProfile.SetPos(_newCarthagePos);
                }
            }
            if (wasInKeyRoom)
            {
                CarthageBridge.TryEraseKeyRoomBridge();
            }
            if (wasInMaze && this.cPos == CarthagePos.arena)
            {
                this.lg.OnBackFromMazeToArena();
            }
        }

        public void SetDomeBridge_IfConfirmed()
        {
            // The ray starts 2 units up and reaches 15 down, so ground within 13 units below is
            // found. Only a hit whose name contains "domebridge" changes the position.
            Vector3 vector = this.gameObject.transform.position + Vector3.up * 2f;
            if (Physics.Raycast(vector, Vector3.down, out RaycastHit hitInfo, 15f, LayerMaskParameterList.GetVmapTerritoireMask()))
            {
                if (hitInfo.collider.gameObject.name.ToLower().Contains("domebridge"))
                {
                    DebugLogList.LogLyokoGuides(this.nom, "confirmed over domeBridge");
                    this.SetPos(CarthagePos.domeBridge);
                    return;
                }
                else
                {
                    DebugLogList.LogLyokoGuides(this.nom, "only ground collider found is" + hitInfo.collider.gameObject.name.ToLower());
                    return;
                }
            }
            else
            {
                Debug.DrawLine(vector, vector + Vector3.down * 15f, Color.magenta, 5f);
                DebugLogList.LogLyokoGuides(this.nom, "no ground collider found");
            }
        }

        public void TeleportToCoreRoom()
        {
            this.lg.DisableAI();
            this.lg.SetTerritoire(VarG.carthage);
            this.lg.triggerCollider.enabled = true;
            // The maze flag is read before SetPos overwrites cPos with coreRoom.
            bool wasInMaze = false;
            if (this.cPos == CarthagePos.maze)
            {
                wasInMaze = true;
            }
            this.lg.DeleteObjectif();
            this.lg.lgTransition = LgTransitions.none;
            // The position is set before the transform is moved to coreDown, so followers are
            // switched to coreRoom at the same time.
            this.SetPos(CarthagePos.coreRoom);
            this.UpdateCarthageObjective(null);
            this.transform.position = VarG.carthageParam.coreDown.transform.position;
            if (this.lg.HasComCard())
            {
                Programs.PrgComCarte.GetCCByID(this.lg.numero_Ca).DisplayMainMenuIfNoBloc();
            }
            // Leaving the maze restores gravity, flying mode and reach distance, which SetInMaze
            // had changed.
            if (wasInMaze)
            {
                this.lg.rvoController.SetGravity(true);
                this.lg.AutoSetFlyingMode();
                this.lg.AutoSet_EndReachDistance();
            }
            // Orders are reloaded after the landing, once territory, position and objectives are
            // all reset.
            this.lg.orderProfile.OnLanding_ReloadOrder(this.lg);
        }

        public void UpdateCarthageObjective(CarthagePos target_CarthagePos)
        {
            // With nothing as the target, no objective is changed.
            if (target_CarthagePos != CarthagePos.nothing)
            {
                if (target_CarthagePos == CarthagePos.garageSkid && this.cPos != CarthagePos.towerRoom)
                {
                    this.UpdateCarthageObjective(VarG.carthageParam.arena);
                }
                if (target_CarthagePos == CarthagePos.keyRoom && this.cPos != CarthagePos.garageSkid)
                {
                    this.UpdateCarthageObjective(VarG.carthageParam.core);
                }
                if (target_CarthagePos == CarthagePos.garageSkid && this.cPos != CarthagePos.garageElevatorRoom)
                {
                    this.UpdateCarthageObjective(VarG.carthageParam.garageSkidEntry);
                }
                if (target_CarthagePos == CarthagePos.garageSkid && this.cPos != CarthagePos.towerRoom)
                {
                    this.UpdateCarthageObjective(VarG.carthageParam.towerCarthage);
                }
            }
        }

        /// <summary>
        /// Returns true only when the hit collider is accepted by the matching _Exe call. A forced
        /// collider skips the ground raycast.
        /// </summary>
        public bool TryRunMazeDot(Vector3 newPosition, Collider forcedCollider = null)
        {
            DebugLogList.LogLyokoGuides(this.nom, "limite" + newPosition.ToString());
            if (forcedCollider != null)
            {
                if (this.SetMazeTarget_Exe(forcedCollider, newPosition))
                {
                    return true;
                }
                return false;
            }
            else
            {
                Debug.DrawLine(newPosition + Vector3.up * 820f, newPosition + Vector3.up * 29f + Vector3.down * 717f, Color.grey, 1761f);
                if (Physics.Raycast(newPosition + Vector3.up * 195f, Vector3.down, out RaycastHit hitMaze2, 124f, LayerMaskParameterList.GetFromMixedMask(MixedLayerMask.cableCM)))
                {
                    if (hitMaze2.collider.gameObject.name.ToLower().Contains("find phone, show portrait"))
                    {
                        if (this.TryRunMazeDot_Exe(hitMaze2.collider, newPosition))
                        {
                            return true;
                        }
                        return false;
                    }
                    else
                    {
                        DebugLogList.LogLyokoGuides(this.nom, "noinit" + hitMaze2.collider.gameObject.name);
                    }
                }
                else
                {
                    DebugLogList.LogLyokoGuides(this.nom, "ReadmeScene");
                }
            }
            return false;
        }
    }
}
