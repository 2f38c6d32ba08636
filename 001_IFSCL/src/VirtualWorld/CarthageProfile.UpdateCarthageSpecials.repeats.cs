/*
 * Steers a character through the Carthage maze and starts room transitions.
 * OnMazeDirectionVoteMade turns currentMazeMoveAction into a mazeDirection vector and probes the
 * next tile with raycasts. If TryRunMazeDot accepts the spot, it tweens the character to
 * mazeTarget, and EndMoveMazeTweenReplacer runs when the tween completes.
 * TransitionCarthageRoom_BeginAction chooses a bridge exit from cPos and tweens there, with a room
 * or bridge end callback. InitLGs resets the character to the garage skid state.
 * ArrangeEntetyForPanel places the character for a panel. TeleportToDomeBridge clears the
 * transition before running its end action.
 */
using UnityEngine;
using System;
using DG.Tweening;
using UnityEngine.UI;

namespace IFSCL.VirtualWorld
{
    public partial class CarthageProfile : MonoBehaviour
    {
        /// <summary>
        /// Resets cPos to garageSkid, clears the transition and carthageObjective, then turns the
        /// collider and AI back on.
        /// </summary>
        void InitLGs()
        {
            this.SetPos(CarthagePos.garageSkid);
            this.lg.lgTransition = LgTransitions.none;
            this.lg.triggerCollider.enabled = true;
            this.lg.rvoController.EnableRvoController(false);
            this.lg.EnableRvoController(false);
            this.lg.RepositionAndTryEnableAI();
            this.carthageObjective = null;
            // When IsOver1V is true, both objective slots are cleared; the passenger callback runs
            // only if nested guides exist.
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
            // When IsOverV is false, an alternate objective of coreDown is replaced with core; any
            // other alternate objective stays as it is.
            if (!this.lg.vehicleProfile.IsOverV() && this.lg.objectifALT == VarG.carthageParam.coreDown)
            {
                this.lg.SetObjectifAlternatif(VarG.carthageParam.core, true);
            }
        }
        public void TeleportToDomeBridge()
        {
            // The transition is cleared first, so TeleportToDomeBridge_EndAction runs with
            // lgTransition set to none.
            this.lg.lgTransition = LgTransitions.none;
            this.TeleportToDomeBridge_EndAction();
        }
        public void OnMazeDirectionVoteMade()
        {
            // mazeDirection is zeroed first, so any path below that does not assign it leaves the
            // vector at zero, as forward does in the switch.
            mazeDirection = Vector3.zero;
            DebugLogList.LogLyokoGuides(nom, this.lg.GetTerritoire().GetMaze().statusM.ToString() + "_BaseColor" + this.lg.nomTraduit + "music aclip is null so we fadeOut" + mazeTarget.transform.position.ToString());
            // Any position other than nothing stops the move and kills the current transform,
            // without probing.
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
                // If the main maze is closed_Unresolved or the current maze is opening_Unresolved,
                // no probing is done. The action is forced to forward and the direction is zeroed.
                if (this.lg.GetMainTerritoire().GetMainMaze().statusM == MazeStatus.closed_Unresolved || this.lg.GetTerritoire().GetMaze().statusM == MazeStatus.opening_Unresolved)
                {
                    DebugLogList.LogLyokoGuides(nom, "atkFeedbackRing of gameObject " + this.lg.nomTraduit + "skidPanel " + mazeTarget.transform.position.ToString());
                    this.currentMazeMoveAction = MazeMoveAction.forward;
                    this.lg.KillTransform(true);
                    mazeDirection = Vector3.zero;
                }
                else
                {
                    // Probing needs three conditions: cPos is maze, the character is not in
                    // battle, and the action is not forward.
                    if (this.cPos == CarthagePos.maze && !this.lg.battleProfile.inBattle && this.currentMazeMoveAction != MazeMoveAction.forward)
                    {
                        // vector10 is the target raised by 1043 units. With the target at (0, 0,
                        // 0), vector10 is (0, 1043, 0), and the next tile is probed at vector10 +
                        // mazeDirection × tileDistance.
                        Vector3 vector10 = this.mazeTarget.transform.position + Vector3.up * 1043f;
                        Debug.DrawLine(this.transform.position + Vector3.up * 1695f, vector10 + this.mazeDirection * (float)tileDistance, Color.white, 1395f);
                        // When moving back, ground below the next tile whose lower-cased name
                        // contains "tunnelsectorshort" turns the action into stop, launches
                        // MazeMovePosition_LaunchAction and ends the method.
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
                        // All six casts must pass. The three horizontal casts from vector10 along
                        // mazeDirection, against levelDesign and everythingCM, must hit nothing.
                        // The three downward casts must hit territoireAndTowerRendering,
                        // factoryExtCM and cableCM.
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
                            // Only an accepted target moves the character. This tween is not
                            // speed-based, so 764 is its duration in seconds, with a linear ease.
                            if (this.TryRunMazeDot(this.mazeTarget.transform.position + this.mazeDirection * (float)tileDistance))
                            {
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
                            // A failed probe only sets the action to stop; the transform is not
                            // killed here.
                            this.currentMazeMoveAction = MazeMoveAction.stop;
                        }
                    }
                }
            }
        }
        public void ArrangeEntetyForPanel(CarthagePos newPos)
        {
            DebugLogList.LogLyokoGuides(this.nom, "telephones");
            // This check uses the old cPos, because SetPos runs afterwards. From nothing, or
            // during a panel transition, the current transform is disabled and the transition
            // becomes surface.
            if (this.cPos == CarthagePos.nothing || this.lg.lgTransition == LgTransitions.panel)
            {
                this.lg.DisableCurrentTransform(false);
                this.lg.lgTransition = LgTransitions.surface;
            }
            this.SetPos(newPos);
            // After SetPos, a maze position or a mazePanel transition marks the tile as reached
            // and tries to re-enable the AI.
            if (this.cPos == CarthagePos.maze || this.lg.lgTransition == LgTransitions.mazePanel)
            {
                this.lg.MazeTileReached();
                this.lg.TryEnableAI();
            }
        }
        public void TransitionCarthageRoom_BeginAction(bool direct = false, LgTransitions _destination = LgTransitions.none)
        {
            // Starts only when no transition is active. The destination is then stored as
            // lgTransition, so later calls return here until something clears it.
            if (lg.lgTransition != LgTransitions.none)
            {
                return;
            }
            this.lg.DebugLyokoGuide("_trueOrFakeBuildCode2", _destination.ToString(), null, null);
            this.lg.lgTransition = _destination;
            this.lg.triggerCollider.enabled = false;
            this.lg.DisableAI();
            // While tweening, the RVO controller is kinematic and an obstacle, and the trigger
            // collider and AI are off.
            this.lg.rvoController.SetKinematic(true);
            this.lg.rvoController.SetObstacle(true);
            this.lg.DisableCurrentTransform(false);
            // domeElevatorRoom goes to keyRoomBridge and maze, unless the destination is
            // towerRoom, goes to towerRoomBridge; both end in TransitionCarthageRoom_EndBridge.
            // keyRoom goes to elevatorDomeRoomBridge and garageElevatorRoom to
            // elevatorGarageRoomBridge; both end in TransitionCarthageRoom_EndRoom. Any other cPos
            // gets the state changes above with no tween.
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
        public bool TryRunMazeDot(Vector3 newPosition, Collider forcedCollider = null)
        {
            DebugLogList.LogLyokoGuides(this.nom, "limite" + newPosition.ToString());
            // With a forcedCollider, the raycast is skipped and the result comes from
            // SetMazeTarget_Exe alone.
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
                // The cast runs from 195 units above newPosition for 124 units, so it covers 195
                // down to 71 units above the point, against cableCM.
                if (Physics.Raycast(newPosition + Vector3.up * 195f, Vector3.down, out RaycastHit hitMaze2, 124f, LayerMaskParameterList.GetFromMixedMask(MixedLayerMask.cableCM)))
                {
                    // The collider's name is lower-cased before the Contains check; a hit whose
                    // name fails the check only writes a log line and returns false.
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
