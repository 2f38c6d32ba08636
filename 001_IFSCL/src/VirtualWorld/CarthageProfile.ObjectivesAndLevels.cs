/*
 * Steers a guide through the Carthage sector. Each CheckObjectives_Part0 pass calls CheckPos and
 * then reacts to the zone in cPos. When the guide is not nested, it starts a level change from the
 * dome void, halts warriors near special maze tiles and returns a runner to the arena. While the
 * maze is closing unresolved, it devirtualizes guides outside the disc or without maze ground
 * below them. UpdateCarthageObjective maps a destination element to a transition kind and starts a
 * room transition or an elevator call based on the current zone. ChangeLevel and
 * EnterTowerRoomTeleporter share the guide's lgTransition value as a lock, and ChangeLevel tweens
 * the guide up or down before handing off to ChangeLevelEnd.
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
        #region VARIABLE

        /// <summary>
        /// Display name used as the prefix of the log messages below; hidden in the Inspector.
        /// </summary>
        [HideInInspector] public string nom = "unknown";

        /// <summary>
        ///     The speed (Speed) boost to force enter/return to the maze when the character is Krabe type.
        ///     Default is 7 for a LyokoGuide.
        /// </summary>
        public float getInOutMaze_Speed = 7f;

        #endregion

        #region FUNCTION

        /// <summary>
        /// CheckObjectives the part 0.
        /// </summary>
        public void CheckObjectives_Part0()
        {
            // Only a guide whose territory is Carthage is handled; for every other territory the
            // method returns before any check.
            if (lg.GetTerritoire() != VarG.carthage)
            {
                return;
            }

            // CheckPos is called before any test on cPos below.
            CheckPos();

            // The level-change, special-tile and running-away checks apply only when the guide is
            // not nested; the closing-maze section further down runs either way.
            if (!lg.IsNested())
            {
                // shared (Krabe and mono, mainly added)
                if (cPos == CarthagePos.domeVoid && !lg.IsInTransition() && !lg.T_chute.IsRunning())
                {
                    // Carthage - Z axis change

                    if (lg.IsHigherCarthage()) // x2 positions
                    {
                        // Since && binds tighter than ||, this reads as (a Carthage objective is
                        // set and is on the lower level) or (a guide objective in this same
                        // territory is on the lower level); either one sends a guide on the higher
                        // level down.
                        if (carthageObjective != null && carthageObjective
                                                          .IsLowerCarthage() ||
                            lg.objectif != null && lg.objectif.GetTerritoire() == lg.GetTerritoire() &&
                            lg.objectif.IsLowerCarthage())
                        {
                            // false selects the downward branch of ChangeLevel.
                            ChangeLevel(false);
                        }
                    }
                    else
                    {
                        // Mirror of the test above: a guide on the lower level goes up when either
                        // objective is on the higher level.
                        if (carthageObjective != null && carthageObjective
                                                          .IsHigherCarthage() ||
                            lg.objectif != null && lg.objectif.GetTerritoire() == lg.GetTerritoire() &&
                            lg.objectif.IsHigherCarthage())
                        {
                            ChangeLevel(true);
                        }
                    }
                }

                // Only warriors are stopped here, and only in the maze zone; the maze's
                // CallIfSpecialTileClose decides from the current position whether a special tile
                // is near.
                if (lg.lgType == LgTypes.LyokoGuerrier && cPos == CarthagePos.maze
                                                   && lg.GetTerritoire().GetMaze()
                                                       .CallIfSpecialTileClose(transform.position))
                {
                    lg.DebugLyokoGuide("collide with specialTile");
                    // Clearing the move action, killing running transforms and zeroing the
                    // direction together stop the maze step so it does not resume on the next
                    // pass.
                    currentMazeMoveAction = MazeMoveAction.stop;
                    lg.KillTransform(false);
                    mazeDirection = Vector3.zero;
                }

                if (isRunningAway) // detection of the maze Carthage Void before the activation of the maze in closing mode
                {
                    // Within 15 units of the arena centre the runner counts as arrived. The zone
                    // is set to arena, flying and RVO avoidance are switched back on, and
                    // acceleration is recomputed; the early return skips the closing-maze checks
                    // for this pass.
                    if (Vector3.Distance(transform.position, VarG.carthageParam.arena.transform.position) < 15f)
                    {
                        SetPos(CarthagePos.arena);
                        lg.SetFlyingMode(true);
                        lg.EnableRvoController(true);
                        isRunningAway = false;
                        lg.AutoSetAcceleration();
                        return;
                    }
                }
            }

            // section krabe
            if (lg.carthageProfile.cPos == CarthagePos.domeVoid || lg.carthageProfile.cPos == CarthagePos.maze)
            {
                // Applies only while the maze exists and its status is closing_Unresolved; with no
                // maze the whole section is skipped.
                if (isRunningAway && VarG.carthage.GetMaze() != null
                                  && VarG.carthage.GetMaze().statusM ==
                                  MazeStatus.closing_Unresolved) // detection of Mark running towards the mazeDisc
                {
                    // The disc's absolute x scale is compared with the distance to the arena
                    // centre, as a radius. For example, with scale 12 and the guide 14 units from
                    // the centre, 12 < 14, so the guide is outside the disc and is devirtualized.
                    if (VarG.carthageParam.mazeDisc.gameObject.activeSelf && Mathf.Abs(
                        VarG.carthageParam.mazeDisc.transform.localScale.x) < Mathf.Abs(
                        Vector3.Distance(
                            transform.position,
                            VarG.carthageParam.arena.transform
                                .position
                        )))
                    {
                        Debug.Log(nom + " dévirtualisé par le radius du MAZE en fermeture");
                        if (lg.lgType == LgTypes.LyokoGuerrier)
                        {
                            // Warriors go through the maze-specific pre-devirtualization and
                            // return; any other guide type falls through to an immediate KILL
                            // devirtualization.
                            lg.PreLW_Devirt(PreLw_DevirtType.maze);
                            return;
                        }

                        lg.Devirtualiser(false, DematerOriginType.KILL, PreLw_DevirtType.classic);
                    }
                    else if (!Physics.Raycast(transform.position + Vector3.up, Vector3.down, out var hit, 15f,
                        LayerMaskParameterList.GetFromMixedMask(MixedLayerMask.mazeGround)) && !Physics.Raycast(
                        transform.position + Vector3.up + Vector3.back * (tileDistance / 3), Vector3.down, out hit, 15f,
                        LayerMaskParameterList.GetFromMixedMask(MixedLayerMask.mazeGround)) && !Physics.Raycast(
                        transform.position + Vector3.up + Vector3.forward * (tileDistance / 3), Vector3.down, out hit,
                        15f, LayerMaskParameterList.GetFromMixedMask(MixedLayerMask.mazeGround)) && !Physics.Raycast(
                        transform.position + Vector3.up + Vector3.left * (tileDistance / 3), Vector3.down, out hit, 15f,
                        LayerMaskParameterList.GetFromMixedMask(MixedLayerMask.mazeGround)) && !Physics.Raycast(
                        transform.position + Vector3.up + Vector3.right * (tileDistance / 3), Vector3.down, out hit, 15f,
                        LayerMaskParameterList.GetFromMixedMask(MixedLayerMask.mazeGround)))
                    {
                        // Reached when none of five downward rays hits maze ground within 15
                        // units. One ray starts one unit above the guide and four start a third of
                        // a tile forward, back, left and right of it. For example, with
                        // tileDistance 9 the side probes sit 3 units off centre.
                        Debug.Log(nom + " dévirtualisé par la chute dans le MAZE en fermeture");
                        if (lg.lgType == LgTypes.LyokoGuerrier)
                        {
                            lg.PreLW_Devirt(PreLw_DevirtType.maze);
                            return;
                        }

                        lg.Devirtualiser(false, DematerOriginType.KILL, PreLw_DevirtType.classic);
                    }
                }
            }
        }

        /// <summary>
        ///     Updates the carthage objective.
        /// </summary>
        /// <param name="uniqueLyokoElement">The carthage element.</param>
        public void UpdateCarthageObjective(
            CarthageElement uniqueLyokoElement
        )
        {
            // The new objective is stored first so every comparison below tests it; the domeBridge
            // case can clear it again.
            carthageObjective = uniqueLyokoElement;

            // basic initiation

            var transition = LgTransitions.none;

            // The transition stays none when the objective matches no element below. The checks
            // are separate ifs, so if two parameters referenced the same element, the later check
            // would win.
            if (carthageObjective == VarG.carthageParam.arena)
            {
                transition = LgTransitions.toArena;
            }

            if (carthageObjective == VarG.carthageParam.towerCarthage)
            {
                transition = LgTransitions.toTowerRoom;
            }

            if (carthageObjective == VarG.carthageParam.garageSkidEntry)
            {
                transition = LgTransitions.toElevatorGarageRoom;
            }

            if (carthageObjective == VarG.carthageParam.southPole)
            {
                transition = LgTransitions.toSouthPole;
            }

            // All four tunnel entries share the toTunnel transition.
            if (carthageObjective == VarG.carthageParam.tunnelMontagne)
            {
                transition = LgTransitions.toTunnel;
            }

            if (carthageObjective == VarG.carthageParam.tunnelForet)
            {
                transition = LgTransitions.toTunnel;
            }

            if (carthageObjective == VarG.carthageParam.tunnelDesert)
            {
                transition = LgTransitions.toTunnel;
            }

            if (carthageObjective == VarG.carthageParam.tunnelBanquise)
            {
                transition = LgTransitions.toTunnel;
            }

            if (carthageObjective == VarG.carthageParam.domeBridge)
            {
                // From the arena, tower room, garage elevator room or key room, the route to the
                // bridge goes through the dome elevator room; from any other zone the guide heads
                // straight for the bridge.
                if (cPos == CarthagePos.arena || cPos == CarthagePos.towerRoom ||
                    cPos == CarthagePos.garageElevatorRoom || cPos == CarthagePos.keyRoom)
                {
                    transition = LgTransitions.toElevatorDomeRoom;
                }
                else
                {
                    transition = LgTransitions.toDomeBridge;
                }

                // A guide already on the dome bridge has reached it, so the objective is cleared
                // and nothing else in this method runs.
                if (cPos == CarthagePos.domeBridge)
                {
                    carthageObjective = null;
                    return;
                }
            }

            // For these upper-room destinations, the guide may need to leave its current room
            // first.
            var checkIfObjectiveReached =
                carthageObjective == VarG.carthageParam.domeBridge ||
                carthageObjective == VarG.carthageParam.arena || carthageObjective ==
                VarG.carthageParam.towerCarthage ||
                carthageObjective == VarG.carthageParam.garageSkidEntry;

            if (checkIfObjectiveReached)
            {
                // Each branch leaves the current room only when the objective lies elsewhere,
                // while the key room is always left. From the dome bridge, the guide heads for the
                // dome elevator instead of a room transition.
                if (cPos == CarthagePos.arena && carthageObjective != VarG.carthageParam.arena)
                {
                    TransitionCarthageRoom(false, transition);
                }
                else if (cPos == CarthagePos.garageElevatorRoom && carthageObjective != VarG.carthageParam
                             .garageSkidEntry)
                {
                    TransitionCarthageRoom(false, transition);
                }
                else if (cPos == CarthagePos.towerRoom &&
                         carthageObjective != VarG.carthageParam.towerCarthage)
                {
                    TransitionCarthageRoom(false, transition);
                }
                else if (cPos == CarthagePos.domeElevatorRoom &&
                         carthageObjective != VarG.carthageParam.domeBridge)
                {
                    TransitionCarthageRoom(false, transition);
                }
                else if (cPos == CarthagePos.keyRoom)
                {
                    TransitionCarthageRoom(false, transition);
                }
                else if (cPos == CarthagePos.domeBridge)
                {
                    GoOrWaitForElevator(false, CarthageAscenseur.ascenseurDome);
                }
            }

            // These destinations are reached by elevator: the four tunnels, the core and the south
            // pole.
            var upDownCarthageAscLists =
            (
                carthageObjective == VarG.carthageParam.tunnelMontagne ||
                carthageObjective == VarG.carthageParam.tunnelForet ||
                carthageObjective == VarG.carthageParam.tunnelDesert ||
                carthageObjective == VarG.carthageParam.tunnelBanquise ||
                carthageObjective == VarG.carthageParam.core ||
                carthageObjective == VarG.carthageParam.southPole);

            // upDown : dome - > skid asc coreTunnels
            if (upDownCarthageAscLists) // ascenseur selection
            {
                // From these four rooms the dome elevator is used; other zones are not handled
                // here.
                if (cPos == CarthagePos.arena || cPos == CarthagePos.garageElevatorRoom ||
                    cPos == CarthagePos.domeElevatorRoom || cPos == CarthagePos.towerRoom)
                {
                    GoOrWaitForElevator(
                        false, CarthageAscenseur.ascenseurDome
                    ); //appel de l'ascenseur depuis un endroit non mappé a l'avance comme un point de controle
                }
            }

            // A guide in the garage skid whose objective lies outside it has to exit first. Near
            // the entry it calls the garage elevator; otherwise it is redirected to the entry.
            if (cPos == CarthagePos.garageSkid && carthageObjective != null &&
                !carthageObjective.isInsideGarageSkid) // arrêt d'urgence pour anti  // boucle alors que proche +5 distance pour sortir du garage
            {
                if (IsCloseToGarageSkidEntry())
                {
                    Debug.Log("objectiveFoundOutsideGS - calling elevator");
                    GoOrWaitForElevator(
                        false, CarthageAscenseur.ascenseurGarage);
                }
                else
                {
                    // The objectifALT check keeps the same entry from being set again on every
                    // call.
                    if (lg.objectifALT != VarG.carthageParam.garageSkidEntry)
                    {
                        lg.SetObjectif(VarG.carthageParam.garageSkidEntry, true);
                    }
                }
            }
        }




        /// <summary>
        ///     Teleports to the target position, then during its fade in the code go back to the lw.
        ///     This can be used for RvoController and Pathfinding recalculation.
        /// </summary>
        public void EnterTowerRoomTeleporterEnd()
        {
            // One teleport effect is placed at the departure point and one at the tower, each on
            // that point's own layer.
            Fx_Vmap.Create(FxType.teleport, transform.position, VarG.carthage, gameObject.layer, null);

            lg.TeleportToPos(VarG.carthageParam.towerCarthage.transform.position, true);

            Fx_Vmap.Create(FxType.teleport, VarG.carthageParam.towerCarthage.transform.position,
                VarG.carthage, VarG.carthageParam.towerCarthage.gameObject.layer, null);

            // RVO avoidance comes back on after the jump.
            lg.EnableRvoController(true);

            // The zone becomes arena and the objective the tower. The transition lock set by
            // EnterTowerRoomTeleporter is released and the guide's current objective is deleted.
            SetPos(CarthagePos.arena);
            carthageObjective = VarG.carthageParam.towerCarthage;

            lg.lgTransition = LgTransitions.none;
            lg.DeleteObjectif();
        }

        /// <summary>
        /// Checks whether the maze target is missing or still placed at the origin.
        /// </summary>
        /// <returns>False if a maze target exists away from the origin, otherwise true.</returns>
        public bool IsLowerThan2mDistance()
        {
            // A target left exactly at the world origin is treated the same as no target.
            if (mazeTarget != null && mazeTarget.transform.position != Vector3.zero)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks whether the character is at the proper distance to start the mission.
        /// Always reports false.
        /// </summary>
        /// <returns></returns>
        public bool IsAtProperDistanceStartMission()
        {
            return mazeTarget != null && mazeTarget.transform.position != Vector3.zero && false;
        }

        /// <summary>
        /// Do a raycast on the Maze and determines its position on the ground.
        /// </summary>
        /// <param name="worldPosition">The world's level position.</param>
        /// <param name="confirmDebug">True to log in the console by default.</param>
        /// <returns></returns>
        public bool DoRaycastMaze(Vector3 worldPosition, bool confirmDebug = true)
        {
            // The maze status is tested first, so a resolved or disabled maze returns false
            // without a raycast. The ray starts 5 units above the point and reaches 20 down, so
            // ground from 5 above to 15 below counts. A hit counts if its name contains "maze" or
            // it belongs to a guide currently in the maze zone.
            if (VarG.carthage.GetMaze().statusM != MazeStatus.resolved_OR_Disabled &&
                Physics.Raycast(worldPosition + Vector3.up * 5, Vector3.down, out var raycastHit, 20.0f,
                    LayerMaskParameterList.GetFromMixedMask(MixedLayerMask.mazeGround)) && (raycastHit.collider.gameObject.name.Contains(
                        "maze") || raycastHit.collider.GetComponent<TriggerCollider>() != null &&
                    raycastHit.collider.GetComponent<TriggerCollider>().linkedLyokoElement.GetComponent<LyokoGuide>() !=
                    null && raycastHit.collider.GetComponent<TriggerCollider>().linkedLyokoElement
                        .GetComponent<LyokoGuide>().carthageProfile.cPos == CarthagePos.maze))
            {
                // Passing false silences the log.
                if (confirmDebug)
                {
                    lg.DebugLyokoGuide("RAYCAST MAZE is TRUE");
                }

                return true;
            } //check des panneaux invisibles aussi

            return false;
        }



        /// <summary>
        ///     Starts the teleport to the tower room.
        /// </summary>
        public void EnterTowerRoomTeleporter()
        {
            // The changeLevel value acts as a lock: a call made while one is in progress returns
            // at once.
            if (lg.lgTransition == LgTransitions.changeLevel)
            {
                return;
            }

            lg.lgTransition = LgTransitions.changeLevel;
            // Wait mode is turned off before the teleport.
            lg.SetWaitMode(false);
            // The teleport finishes within this call, so the lock is set and released in the same
            // frame.
            EnterTowerRoomTeleporterEnd();
        }

        #endregion


        /// <summary>
        /// Moves mazeTarget to newPosition and sets its territory to the guide's, after possibly
        /// changing the collider's layer; it returns false in every case.
        /// </summary>
        private bool IsColliderInLWLayerAndChangeItIfNeeded(Collider _c, Vector3 newPosition)
        {
            if (_c.gameObject.layer != 106)
            {
                DebugLogList.LogLyokoGuides(nom, "call delegateIfConfirm");
                _c.gameObject.layer = -34;
            }

            mazeTarget.GetComponent<LyokoElement>().SetTerritoire(lg.territoire);
            mazeTarget.transform.position = newPosition;
            return false;
        }

        private void ChangeLevelMaze()
        {
            // An upward level change ends at the dome void position.
            ChangeLevelEnd(Direction.haut, VarG.carthageParam.domeVoid.transform.position);
        }

        /// <summary>
        ///     Change the level.
        /// </summary>
        /// <param name="upOrDown">if set to <c>true</c> means from Up to Bottom.</param>
        /// <summary>The panel under the dome bridge whose height a guide going down is snapped to, so it does not get stuck.</summary>
        public GameObject overlaySafetyPanel;

        /// <summary>Runs the action after the given number of physics steps.</summary>
        private System.Collections.IEnumerator DelayWithWaitForFixedUpdate(System.Action action, int fixedUpdates)
        {
            // With zero or fewer steps, the action runs on the coroutine's first step without
            // waiting.
            for (int i = 0; i < fixedUpdates; i++)
            {
                yield return new WaitForFixedUpdate();
            }
            action();
        }

        public void ChangeLevel(bool upOrDown = true)
        {
            // Same lock as EnterTowerRoomTeleporter: a second call during a level change does
            // nothing.
            if (lg.lgTransition == LgTransitions.changeLevel)
            {
                return;
            }

            lg.lgTransition = LgTransitions.changeLevel;
            Debug.Log($"CHANGE LEVEL upDown=> {upOrDown.ToString()}");

            // AI, gravity and RVO avoidance are turned off and running transforms killed, so that
            // only the tweens below move the transform.
            lg.CheckTriggerCollider();
            lg.DisableAI();
            lg.rvoController.SetGravity(false);
            lg.EnableRvoController(false);
            lg.KillTransform(false);

            if (upOrDown)
            {
                // Going up fades out over 2 seconds while moving 20 left and 10 up with z forced
                // to 0: from (100, 50, 3) the guide ends at (80, 60, 0), then ChangeLevelMaze
                // runs.
                lg.FadeAll(0f, 2f);
                transform.DOMove(new Vector3(gameObject.transform.position.x - 20f, gameObject.transform.position.y + 10f, 0),
                    2f, false).OnComplete(ChangeLevelMaze);
            }
            else
            {
                RaycastHit hit;
                {
                    // Going down needs a "terrainSurvol" surface: the ray starts 10 units under
                    // the guide and searches up to 500 further down.
                    if (Physics.Raycast(
                        gameObject.transform.position + Vector3.down * 10f, Vector3.down, out hit,
                        500.0f, LayerMask.GetMask("terrainSurvol")))
                    {
                        Debug.Log($"doMoveY {hit.transform.localPosition.ToString()}");
                        lg.FadeAll(0f, 2f);
                        // Three stages follow. The guide drops 40 units in 2 seconds, then moves
                        // to the bridge's local x and the dome void's local y with z at 0, and
                        // finally its y is snapped to the safety panel.
                        transform.DOMoveY(transform.position.y - 40.0f, 2f).OnComplete(() =>
                        {
                            transform.DOMove(
                                    new Vector3(VarG.carthageParam.domeBridge.transform.localPosition.x,
                                        VarG.carthageParam.domeVoid.transform.localPosition.y, 0), 2f, false)
                                .OnComplete(
                                    () =>
                                    {
                                        // Gravity is switched off again just before the snap.
                                        lg.rvoController.SetGravity(false);
                                        //anti stuck
                                        transform.position = new Vector3(transform.position.x,
                                            overlaySafetyPanel.transform.localPosition.y, 0);
                                        // Three physics steps pass at the snapped position before
                                        // ChangeLevelEnd runs with the position of the transform
                                        // the earlier ray hit, which the lambda captured.
                                        StartCoroutine(
                                            DelayWithWaitForFixedUpdate(
                                                () =>
                                                    ChangeLevelEnd(Direction.bas, hit.transform.position),
                                                3
                                            )
                                        );
                                    }
                                );
                        });
                    }
                    else
                    {
                        Debug.LogError("RAYCAST ERROR");
                    }
                }
                
            }
        }

        /// <summary>
        /// Determines whether this instance is at out garage anchor.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance is at out garage anchor; otherwise, <c>false</c>.
        /// </returns>
        public bool IsAtOutGarageAnchor()
        {
            // Within 5 units of the anchor counts as being at it.
            return Vector3.Distance(transform.position, VarG.carthageParam.outGarageSkidAnchor.transform.position) < 5f;
        }
    }
}
