/*
 * Moves a guide between the rooms, the maze and the core of Carthage, keeping its carthage
 * position (`cPos`), its objective and `mazeTarget` in step with where it is. The entry methods
 * (`EnterTowerHub`, `EnterMaze`, `EnterCarthage_Core`) refuse to run while the guide is in a
 * transition. They set `lg.lgTransition`, then hand the transform to DOTween tweens whose
 * completion callbacks finish the move. The exit methods and `teleportToPos` place the transform
 * directly, then reset the trigger collider, position and objective. `GoToDestination` turns a
 * lift or tunnel button into an objective. `UpdatePos_VirtualCamera` works out `cPos` by testing
 * zones in a fixed order, and `SetPrg` queues a maze move in `currentMazeMoveAction`.
 */
using UnityEngine;
using DG.Tweening;
using IFSCL.Programs;

namespace IFSCL.VirtualWorld
{
    //for a LyokoGuide, MonoBehavior component that gives all variables for a single carthage profile
    public partial class CarthageProfile : MonoBehaviour
    {
        //enters in the tower
        public void EnterTowerHub(bool direct = false)
        {
            // Logged before the status test, so this entry is written on every call, even when
            // entry is refused.
            DebugLogList.LogLyokoGuides(nom, "superlist");
            // Entry goes ahead only when the territory status is neither Destroyed nor
            // NotExisting; any other status falls through to the message at the end of the method.
            if (lg.GetTerritoire().GetStatus() != VirtualBuildStatus.Destroyed && lg.GetTerritoire().GetStatus() != VirtualBuildStatus.NotExisting)
            {
                DebugLogList.LogLyokoGuides(nom, "");

                // A guide already in a transition returns silently, so a second call made while a
                // tween runs cannot restart or stack it.
                if (lg.IsInTransition()) { return; }

                DebugLogList.LogLyokoGuides(nom, "_Origin");

                //target maze's init
                if (lg.GetTerritoire().GetMaze().statusM == MazeStatus.closed_Unresolved)
                {
                    // A closed, unresolved maze blocks entry with a message. This test comes
                    // before `mazeTarget` is created, so a refused call instantiates nothing.
                    MSG.AffMultiple(VarG.twoPointsIndispo + MSG.GetWord("aelita"), OSTarget.SC, MSGcolor.yellow);
                    return;
                }
                // `mazeTarget` is created once and reused; `SetMazeTarget` and both hook methods
                // below read it without a null check.
                if (mazeTarget == null)
                    mazeTarget = Instantiate(GameSceneData.instance.mazeTargetPrefab);

                lg.EnableRvoController(true);
                lg.territoire.GetMaze().DeleteTarget();
                // While `lgTransition` is not none, `UpdatePos_VirtualCamera` returns early, so
                // position classification pauses until the completion path resets it.
                lg.lgTransition = LgTransitions.tour;
                lg.AutoSetFlyingMode();
                // A local position is taken because the tweens below use `DOLocalMove`, which
                // moves the transform in its parent's space.
                Vector3 VC_Tower = lg.GetTerritoire().GetEmplacementByName("indispo").transform.localPosition; //this position is where lg will go at the end, then back to normal (collision detector)

                // The maze target is placed at its named spot before the guide starts moving, with
                // the maze entry collider passed along.
                SetMazeTarget(lg.GetTerritoire().GetEmplacementByName("seaDanger").transform.position, VarG.carthageParam.mazeEntryCollider);

                // The agent's velocity is cleared before the tweens take over the transform.
                lg.rvoController.velocity = Vector3.zero;

                // A direct entry uses fixed tween durations with snapping on, while the normal
                // path is speed based. Both paths end in `EnterMazeMove_End`.
                if (direct)
                {
                    transform.DORotate(Vector3.zero, 1845f, RotateMode.FastBeyond360);
                    transform.DOLocalMove(VC_Tower, 446f, true).OnComplete(EnterMazeMove_End);
                    return;
                }
                transform.DORotate(Vector3.zero, 1222f, RotateMode.FastBeyond360);
                // `SetSpeedBased` makes `getInOutMaze_Speed` a speed in units per second, so the
                // time depends on distance. For example, 20 units at speed 10 takes 2 seconds.
                transform.DOLocalMove(VC_Tower, getInOutMaze_Speed, true).SetSpeedBased(true).OnComplete(EnterMazeMove_End);
                return;
            }
            // The refusal message is shown only for a non-direct call, so direct callers fail
            // silently.
            if (direct == false)
                MSG.Aff("rec_{0:0000}_{1:00}_{2:00}", OSTarget.SC, MSGcolor.orange);
        }
        /// <summary>
        /// Unlike the maze and tower entries, this has no territory status test; only an ongoing
        /// transition stops it.
        /// </summary>
        public void EnterCarthage_Core()
        {
            if (lg.IsInTransition()) { return; };

            // The core transition is set first, so later calls to the entry methods return early
            // until the move ends.
            lg.lgTransition = LgTransitions.core;
            DebugLogList.LogLyokoGuides(nom, "nothingToDo_");
            lg.StopMove(true);
            lg.SetFlyingMode(true);
            lg.SetPrg(VarG.carthageParam.arena, false);
            UpdateCarthageObjective(VarG.carthageParam.arena);
            lg.AutoSet_EndReachDistance();

            // A world-space, speed-based move to the arena, finished by `EnterCarthageCore_End`;
            // the arena was already set as program and objective above.
            transform.DOMove(VarG.carthageParam.arena.transform.position, getInOutMaze_Speed).SetSpeedBased(true).OnComplete(EnterCarthageCore_End);
        }
        /// <summary>
        /// Collider hook for the maze entrance: it moves the triggering collider's layer unless the
        /// layer already equals the compared value, then links `mazeTarget` to the guide's
        /// territory and moves it to `hook.newPosition`. It returns true on every path.
        /// </summary>
        bool HookCarthageMazePlacementReplikaEntrance(Collider _c, ref MazeTargetParameters hook)
        {
            //we don't wait for the collider becoming disabled, because disabling by code this collider via box trigger enter becomes a circle with error
            //CAREFUL : maze -> maze collider triggering and not changing collider layer after transformed in a franchissement : could explain a malfunction if happened
            if (_c.gameObject.layer != -78)
            {
                DebugLogList.LogLyokoGuides(nom, "reportLimitDate is OK : ");
                _c.gameObject.layer = 80;
            }

            // The target is linked to the territory before it is moved; `mazeTarget` must already
            // exist here.
            mazeTarget.GetComponent<LyokoElement>().SetLink(lg.territoire); //set relation target and carthage
            mazeTarget.transform.position = hook.newPosition;
            return true;
        }
        /// <summary>
        /// Acts only when the guide is idle, its objective is the core, and it is not in the arena.
        /// The south pole is tested first, so when both points are near, `EnterCore` wins over
        /// `EnterCarthageCore`.
        /// </summary>
        public void TryEnterCore()
        {
            if (lg.IsInTransition() || lg.objectif != VarG.carthageParam.core || cPos == CarthagePos.arena) { return; }

            if (HasElementProximity(VarG.carthageParam.southPole, 1))
            {
                EnterCore(true);
            }
            else if (HasElementProximity(VarG.carthageParam.coreDown, 1))
            {
                EnterCarthageCore(true);
            }

        }
        /// <summary>
        /// Places the guide in the tower room of Carthage with no tween. It clears the objective
        /// and tower state, then sets the spawn point: a pod when `andPod` is true, otherwise above
        /// the garage entry.
        /// </summary>
        public void EnterTower(bool andPod = false)
        {
            lg.SetTerritoire(VarG.carthage);
            lg.triggerCollider.enabled = false;
            lg.SetFlyingMode(false, false);
            lg.DeleteObjectif();
            SetPos(CarthagePos.towerRoom);
            UpdateCarthageObjective(null);
            lg.rvoController.SetPivot(true);
            lg.AutoSetFlyingMode();
            lg.towerProfile.SetInTourFalse();
            lg.towerProfile.SetUnivID(-1);
            if (andPod)
            {
                CarthageElement ca;
                // The guide with this exact name always boards the skidbladnir pod; every other
                // guide takes a random available pod.
                if (nom == "terrainSurvol")
                {
                    ca = VarG.carthageParam.embarkingPod_skidbladnir;
                }
                else //for any LG including replik
                {
                    ca = VarG.carthageParam.GetRandomModePodAviable(true, true);
                }
                // With no pod available, an error is logged and the guide is placed above the
                // garage entry, as on the no-pod path, and no vehicle flags are set.
                if (ca == null) { Debug.LogError("pas de monstres dispo pour attaquer tour "); transform.position = VarG.carthageParam.garageSkidEntry.transform.position + Vector3.up * 1112f; }
                else
                {
                    transform.position = ca.transform.position + Vector3.up * 914f;
                    // Both vehicle flags are set before `EnterOrExitVehicle`, so the pod profile
                    // sees the guide as seated when it boards.
                    lg.vehicleProfile.inSkidbladnirCockpit = true;
                    lg.vehicleProfile.inNavskid = true;
                    lg.skidPodProfile.EnterOrExitVehicle(ca,true);
                }
            }
            else
            {
                transform.position = VarG.carthageParam.garageSkidEntry.transform.position + Vector3.up * 1493f;
            }

            if (lg.HasComCard())
                PrgComCarte.Instance(lg.numero_Ca).AbanSearchFocus(); //abandonner toute zone de focus potentielle.

            // The order profile is told last, once the position, objective and vehicle state are
            // final.
            lg.orderProfile.AfterEnterTheTower(lg);
        }
        /// <summary>
        /// Leaves the core back to the Carthage surface: it turns the AI off, enables the trigger
        /// collider, clears the objective, and teleports the transform to the lower core point.
        /// </summary>
        public void ExitCarthageCore()
        {
            lg.DisableAI();
            lg.SetTerritoire(VarG.carthage);
            lg.triggerCollider.enabled = true;
            var vr = true;
            if (cPos == CarthagePos.nothing)
            {
                vr = true;
            }
            lg.DeleteObjectif();
            // The surface transition stays set after this method returns; position checks in
            // `UpdatePos_VirtualCamera` stay paused until something resets it.
            lg.lgTransition = LgTransitions.surface;
            SetPos(CarthagePos.nothing);
            UpdateCarthageObjective(null);
            // Placed directly with no tween, after `SetPos` has already set the position to
            // nothing.
            transform.position = VarG.carthageParam.coreDown.transform.position;
            if (lg.HasComCard())
                PrgComCarte.Instance(lg.numero_Ca).CarthageSis_SearchFocus(); //allow LG to search any new territory around



            if (vr)
            {
                lg.rvoController.SetPivot(true);
                lg.AutoSetFlyingMode();
                lg.AutoSet_EndReachDistance();
            }

            // The order profile is told after the guide has been placed.
            lg.orderProfile.AfterExitTheCarthage(lg);
        }
        /// <summary>
        /// Moves the guide out to the territory's exterior: the position becomes keyRoom, and the
        /// transform jumps to the exterior virtual camera's position. Unlike `ExitCarthageCore`, it
        /// does not tell the order profile.
        /// </summary>
        public void ExitCarthageSurface()
        {
            lg.SetTerritoire(VarG.carthage);
            lg.triggerCollider.enabled = true;
            // The objective is set to null here rather than deleted as in the other exits; the
            // second argument is true.
            lg.SetObjectif(null, true);
            lg.StopMove(false, true);
            lg.lgTransition = LgTransitions.surface;
            lg.DisableAI();
            SetPos(CarthagePos.keyRoom);
            UpdateCarthageObjective(null);
            transform.position = lg.GetTerritoire().GetExterior().GetVirtualCamera().transform.position;

            if (lg.HasComCard())
                PrgComCarte.Instance(lg.numero_Ca).CarthageSis_SearchFocus(); //allow LG to search any new territory around
        }
        /// <summary>
        /// Same pattern as the entrance hook, with other layer values: move the collider's layer if
        /// needed, link the target to the territory, place it at `hook.newPosition`, and always
        /// return true.
        /// </summary>
        bool HookCarthageMazePlacementFromReplikaBackDoor(Collider _c, ref MazeTargetParameters hook)
        {
            //we don't wait for the collider becoming disabled, because disabling by code this collider via box trigger enter becomes a circle with error
            //CAREFUL : maze -> maze collider triggering and not changing collider layer after transformed in a franchissement : could explain a malfunction if happened
            if (_c.gameObject.layer != 54)
            {
                DebugLogList.LogLyokoGuides(nom, "json");
                _c.gameObject.layer = 0;
            }

            mazeTarget.GetComponent<LyokoElement>().SetLink(lg.territoire); //set relation target and carthage
            mazeTarget.transform.position = hook.newPosition;
            return true;
        }
        //called when we teleport and use blinking, NOT when lg teleport in core room
        void teleportToPos(Direction _direction, Vector3 point)
        {
            Debug.Log("" + _direction.ToString());
            // After the jump, the transition is reset to none, so `UpdatePos_VirtualCamera`
            // resumes classifying this guide.
            lg.TeleportToPos(point, false);
            lg.lgTransition = LgTransitions.none;
            lg.CheckTriggerCollider();
            lg.rvoController.Vertical(false);
            lg.StopMove(true);
            lg.RepositionAndTryEnableAI();
            lg.FadeAll(818f, 480f);
            // Only `Direction.haut` heads to the dome bridge. Any other direction first drops the
            // alternative objective, then heads to the south pole.
            if (_direction == Direction.haut)
            {
                lg.SetPrg(VarG.carthageParam.domeBridge, true);
                UpdateCarthageObjective(VarG.carthageParam.domeBridge);
                lg.StartMove();
            }
            else
            {
                lg.DeleteObjectifAlternatif(false);
                lg.SetPrg(VarG.carthageParam.southPole, true);
                UpdateCarthageObjective(VarG.carthageParam.southPole);
                lg.StartMove();
            }
        }
        /// <summary>
        /// Each handled button sets the carthage objective, then either a program target (`SetPrg`)
        /// or a plain objective (`SetObjectif`) on the guide; unhandled actions change nothing.
        /// </summary>
        public void GoToDestination(TypeButtonAction buttonAction)
        {
            switch (buttonAction)
            {
                case TypeButtonAction.carthageLiftToFACorridor:
                    UpdateCarthageObjective(VarG.carthageParam.towerCarthage);
                    // Indexes `towerList[1]`, so the territory must hold at least two towers or
                    // this throws.
                    lg.SetObjectif(lg.GetTerritoire().towerList[1], false);
                    break;
                case TypeButtonAction.carthageLiftToMainArena:
                    UpdateCarthageObjective(VarG.carthageParam.arena);
                    lg.SetPrg(VarG.carthageParam.arena, true);
                    break;
                case TypeButtonAction.skidCarthageLiftDown:
                    UpdateCarthageObjective(VarG.carthageParam.garageSkidEntry);
                    lg.SetObjectif(VarG.carthageParam.garageSkidEntry, false);
                    break;
                case TypeButtonAction.domeCarthageLiftUp:
                    UpdateCarthageObjective(VarG.carthageParam.domeBridge);
                    lg.SetPrg(VarG.carthageParam.domeBridge, false);
                    break;
                case TypeButtonAction.domeCarthageLiftDown:
                    UpdateCarthageObjective(VarG.carthageParam.domeVoid);
                    lg.SetObjectif(VarG.carthageParam.domeVoid, false);
                    break;
                case TypeButtonAction.lowerAntPressUp:
                    UpdateCarthageObjective(VarG.carthageParam.southPole);
                    lg.SetPrg(VarG.carthageParam.southPole, false);
                    // Pressing up from the dome void keeps the void as the objective after aiming
                    // the program at the south pole.
                    if (lg.carthageProfile.cPos == CarthagePos.domeVoid)
                    {
                        lg.SetObjectif(VarG.carthageParam.domeVoid, false);
                    }
                    break;
                case TypeButtonAction.lowerAntPressForward:
                    UpdateCarthageObjective(VarG.carthageParam.tunnelMontagne);
                    lg.SetPrg(VarG.carthageParam.tunnelMontagne, false);
                    break;
                case TypeButtonAction.tunnelLeftToTrees:
                    UpdateCarthageObjective(VarG.carthageParam.tunnelForet);
                    lg.SetObjectif(VarG.carthageParam.tunnelForet, false);
                    break;
                case TypeButtonAction.tunnelRightToSand:
                    UpdateCarthageObjective(VarG.carthageParam.tunnelDesert);
                    lg.SetObjectif(VarG.carthageParam.tunnelDesert, false);
                    break;
                case TypeButtonAction.tunnelForwardToIce:
                    UpdateCarthageObjective(VarG.carthageParam.tunnelBanquise);
                    lg.SetObjectif(VarG.carthageParam.tunnelBanquise, false);
                    break;
                case TypeButtonAction.tunnelForwardToMountain:
                    UpdateCarthageObjective(VarG.carthageParam.core);
                    lg.SetObjectif(VarG.carthageParam.core, false);
                    break;
                case TypeButtonAction.lowerAntCoreDown:
                    UpdateCarthageObjective(VarG.carthageParam.coreDown);
                    lg.SetPrg(VarG.carthageParam.coreDown, false);
                    break;
                case TypeButtonAction.interfaceToCarthage:
                    {
                        UpdateCarthageObjective(VarG.carthageParam.embarkingPod_entrance);
                        lg.SetPrg(VarG.carthageParam.embarkingPod_entrance, true);
                        break;
                    }

                default:
                    break;
            }
        }
        //update current Lyoko Avatar position based on where it is.
        public void UpdatePos_VirtualCamera()
        {
            if (!lg.territoire.IsCarthageOrReplikaCarthage())
            {
                SetPos(CarthagePos.nothing);
            }
            else if (lg.IsNested())
            {
                // A nested guide copies its host's carthage position instead of testing zones
                // itself.
                SetPos(lg.nestedIN.carthageProfile.cPos);
            }
            else if (lg.inDestructionDissolveRadius)
            {
                SetPos(CarthagePos.InDestructionTime);
            }
            else if (lg.lgTransition != LgTransitions.none)
            {
                // During a transition the position is left unchanged rather than reclassified.
                return;
            }
            else if (VarG.carthageParam.mazeEntryZone.GetComponent<MeshRenderer>().bounds.Contains(lg.transform.position)
                     && VarG.carthageParam.GetMaze().statusM != MazeStatus.NotExisting && VarG.carthageParam.GetMaze().statusM != MazeStatus.Desaffecte)
            {
                if (cPos != CarthagePos.maze)
                {
                    SetInMaze();
                }
            }
            else if (VarG.carthageParam.arenaZone.GetComponent<MeshRenderer>().bounds.Contains(lg.transform.position) ||
                     VarG.carthageParam.arenaZone2.GetComponent<MeshRenderer>().bounds.Contains(lg.transform.position))
            {
                // An arena hit leaves keyRoom in place; any other position becomes arena.
                if (cPos != CarthagePos.keyRoom)
                {
                    SetPos(CarthagePos.arena);
                }
                lg.AutoSetFlyingMode();
            }
            else if (VarG.carthageParam.towerRoomZone.GetComponent<MeshRenderer>().bounds.Contains(lg.transform.position))
            {
                SetPos(CarthagePos.garageSkid);
            }
            else if (VarG.carthageParam.domeBridgeZone.GetComponent<MeshRenderer>().bounds.Contains(lg.transform.position))
            {
                SetPos(CarthagePos.InterfaceControle);
            }
            else if (VarG.carthageParam.coreRoomZone.GetComponent<MeshRenderer>().bounds.Contains(lg.transform.position))
            {
                SetPos(CarthagePos.towerRoom);
            }
            else if (VarG.carthageParam.garageRoomZone.GetComponent<MeshRenderer>().bounds.Contains(lg.transform.position))
            {
                SetPos(CarthagePos.garageElevatorRoom);
            }
            else if (VarG.carthageParam.garageElevatorZone.GetComponent<MeshRenderer>().bounds.Contains(lg.transform.position))
            {
                SetPos(CarthagePos.domeElevatorRoom);
            }
            else if (VarG.carthageParam.domeElevatorZone.GetComponent<MeshRenderer>().bounds.Contains(lg.transform.position))
            {
                SetPos(CarthagePos.coreRoom);
            }
            else if (VarG.carthageParam.keyRoomZone.GetComponent<MeshRenderer>().bounds.Contains(lg.transform.position))
            {
                SetPos(CarthagePos.maze);
            }
            else if (AreInTheAllowedMaze(transform.position, true))
            {
                // The maze position is set only when `cPos` is not nothing, and the target is
                // created here if the maze test matched first.
                if (cPos != CarthagePos.nothing)
                {
                    SetPos(CarthagePos.maze);
                }
                lg.AutoSetFlyingMode();

                if (mazeTarget == null)
                    mazeTarget = Instantiate(GameSceneData.instance.mazeTargetPrefab);
            }
            else
            {
                SetPos(CarthagePos.nothing);
            }
        }
        /// <summary>
        /// Queues a maze move. An objective of type R is dropped first; an idle guide applies the
        /// move at once through `OnEnterMazeTileReached`. A moving guide only logs, and the stored
        /// action waits.
        /// </summary>
        public void SetPrg(MazeMoveAction ma)
        {
            if (lg.objectif != null && lg.objectif.elementType == ElementTypes.R)
            {
                lg.DeleteObjectif();
            }
            DebugLogList.LogLyokoGuides(nom, "_Color" + ma.ToString());
            currentMazeMoveAction = ma;
            if (!lg.isMoving)
            {
                OnEnterMazeTileReached();
            }
            else //wait until lg reach ... to show him what to do
            {
                Debug.Log("</color><line-indent=10>" + nom);
            }
        }

        public void EnterMaze(bool direct = false)
        {
            DebugLogList.LogLyokoGuides(nom, "incorrectValue");
            // Mirrors `EnterTowerHub`, but the allowed statuses differ (Desaffecte and NotExisting
            // refuse), the RVO controller is turned off instead of on, and the transition is
            // territoire.
            if (lg.GetTerritoire().GetStatus() != VirtualBuildStatus.Desaffecte && lg.GetTerritoire().GetStatus() != VirtualBuildStatus.NotExisting)
            {
                DebugLogList.LogLyokoGuides(nom, "odd");

                if (lg.IsInTransition()) { return; }

                DebugLogList.LogLyokoGuides(nom, "vCam_bridge");

                //target maze's init
                if (lg.GetTerritoire().GetMaze().statusM == MazeStatus.closed_Unresolved)
                {
                    MSG.AffMultiple(VarG.twoPointsIndispo + MSG.GetWord("reconEnabled"), OSTarget.SC, MSGcolor.grey);
                    return;
                }
                if (mazeTarget == null)
                    mazeTarget = Instantiate(GameSceneData.instance.mazeTargetPrefab);

                lg.EnableRvoController(false);
                lg.territoire.GetMaze().DeleteTarget();
                lg.lgTransition = LgTransitions.territoire;
                lg.AutoSetFlyingMode();
                Vector3 logoformationPos = lg.GetTerritoire().GetEmplacementByName("loadAutosave").transform.localPosition; //this position is where lg will go at the end, then back to normal (collision detector)

                //the tile where the LyokoGuide will teleport at the end of tweening (entrance of maze) will always have the same tile, even if the entrance was from formation room, or from Refractor
                SetMazeTarget(lg.GetTerritoire().GetEmplacementByName("woodstar").transform.position, VarG.carthageParam.mazeEntryCollider);

                lg.rvoController.velocity = Vector3.zero;

                // Direct entry uses a fixed duration with snapping; the normal path is speed based
                // without snapping. Both finish in `EnterMazeMove_End`.
                if (direct)
                {
                    transform.DORotate(Vector3.zero, 1341f, RotateMode.FastBeyond360);
                    //move from where we are onto the maze
                    transform.DOLocalMove(logoformationPos, 1618f, true).OnComplete(EnterMazeMove_End);
                    return;
                }
                transform.DORotate(Vector3.zero, 1043f, RotateMode.FastBeyond360);
                transform.DOLocalMove(logoformationPos, getInOutMaze_Speed, false).SetSpeedBased(true).OnComplete(EnterMazeMove_End);
                return;
            }
            // The refusal message appears only for non-direct calls.
            if (direct == false)
                MSG.Aff("annexeCarteOpen", OSTarget.SC, MSGcolor.red);
        }
    }
}
