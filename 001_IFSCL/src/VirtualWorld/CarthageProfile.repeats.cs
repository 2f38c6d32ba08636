/*
 * Moves one guide through the Carthage territory: into the arena, onto the dome and garage
 * elevators, and by teleport to the dome elevator room. It also runs a per-update check that
 * changes level, halts maze movement near special tiles and devirtualizes guides fleeing a closing
 * maze. The state these share is the Carthage position cPos, set through SetPos or SetSectorPos,
 * along with carthageObjective and the guide's own objective and transition, which
 * UpdateCarthage_CP reads to choose what to do. GetIn_Arena_Grounded sets the guide's transition
 * before moving, so later IsInTransition checks see the move in progress.
 */
using UnityEngine;
using DG.Tweening;
using IFSCL.Programs;

namespace IFSCL.VirtualWorld
{
    public partial class CarthageProfile : MonoBehaviour
    {
        public void GetIn_Arena_Grounded()
        {
            // A guide already in a transition is left alone, so a second call cannot restart a
            // move that is under way.
            if (lg.IsInTransition())
            {
                return;
            }
            // The transition is set before the tween starts, so IsInTransition reports true for
            // the whole move, which blocks repeat calls and the level-change branch of
            // UpdateCarthage_CP.
            lg.lgTransition = LgTransitions.toArena;
            DebugLogList.LogLyokoGuides(nom, "pt");
            lg.EnableRvoController(true);
            lg.SetFlyingMode(false);
            lg.SetObjectif(VarG.carthageParam.arena, false);
            UpdateCarthageObjective(VarG.carthageParam.arena);
            lg.AutoSet_EndReachDistance();
            // SetSpeedBased makes getInOutMaze_Speed a speed rather than a duration, so travel
            // time grows with distance; OnArenaMoveTweenComplete runs on arrival.
            base.transform.DOMove(VarG.carthageParam.arena.transform.position, getInOutMaze_Speed, true).SetSpeedBased().OnComplete(new TweenCallback(OnArenaMoveTweenComplete));
        }
        public void TryEnterCarthageElevator(bool direct = false, CarthageAscenseur ascenseur = null)
        {
            DebugLogList.LogLyokoGuides(nom, "StringValue '");
            // An elevator whose status is inMovement is never entered; the guide falls through to
            // waiting for it instead.
            if (ascenseur.status != ElevatorStatus.inMovement)
            {
                // Each elevator accepts the guide only for two pairings of guide position and
                // elevator status; any other combination also ends in waiting.
                if (ascenseur == CarthageAscenseur.ascenseurDome)
                {
                    if (cPos == CarthagePos.domeElevatorRoom && ascenseur.status == ElevatorStatus.isMoving)
                    {
                        EnterCarthageElevator(direct, ascenseur);
                        return;
                    }
                    if (cPos == CarthagePos.starfleetWaitingRoom && ascenseur.status == ElevatorStatus.isWaitingForMovement)
                    {
                        EnterCarthageElevator(direct, ascenseur);
                        return;
                    }
                }
                else if (ascenseur == CarthageAscenseur.ascenseurGarage)
                {
                    if (cPos == CarthagePos.garageSkid && ascenseur.status == ElevatorStatus.isAtPrimaryPosition)
                    {
                        EnterCarthageElevator(direct, ascenseur);
                        return;
                    }
                    if (cPos == CarthagePos.domeElevatorRoom && ascenseur.status == ElevatorStatus.isWaitingForMovement)
                    {
                        EnterCarthageElevator(direct, ascenseur);
                        return;
                    }
                }
            }
            // No pairing matched, so the elevator is remembered in waitForElevator and the guide
            // is frozen in place, with AI, RVO avoidance and gravity all off.
            DebugLogList.LogLyokoGuides(nom, "obj_schoolyardA_from_dormGF");
            waitForElevator = ascenseur;
            lg.DisableAI();
            lg.EnableRvoController(false);
            lg.rvoController.SetGravity(false);
        }
        public void TeleportToDomeElevatorRoom()
        {
            // The territory must be set first, because the entry tile used for the new position is
            // read from this territory's maze.
            lg.SetTerritoire(VarG.carthage);
            lg.triggerCollider.enabled = false;
            // The objective is cleared, movement is stopped and the AI is disabled, so nothing
            // moves the guide away from the position it is placed at below.
            lg.SetObjectif(null, true);
            lg.StopMove(true, false);
            lg.lgTransition = LgTransitions.surface;
            lg.DisableAI();
            SetPos(CarthagePos.domeElevatorRoom);
            UpdateCarthageObjective(null);
            base.transform.position = lg.GetTerritoire().GetMaze().GetEntryTile().transform.position;
            // The com card menu is refreshed only for guides that carry one.
            if (lg.HasComCard())
            {
                PrgComCarte.GetCCByID(lg.numero_Ca).DisplayMainMenuIfNoBloc();
            }
        }
        public void UpdateCarthage_CP()
        {
            // The check does nothing for guides outside Carthage.
            if (lg.GetTerritoire() != VarG.carthage)
            {
                return;
            }
            // This may set cPos to carthageUp, and the checks below read that updated value.
            DebugCarthage_CP();
            if (!lg.IsNested())
            {
                // A level change happens only on carthageP, outside any transition and not during
                // a fall sequence.
                if (cPos == CarthagePos.carthageP && !lg.IsInTransition() && !lg.T_chute.IsInsideNextSequence())
                {
                    if (lg.IsHuman())
                    {
                        // Humans call ChangeLevel(false) when an objective lies in lower Carthage,
                        // and other guides call ChangeLevel(true) for upper Carthage; either
                        // carthageObjective or a same-territory guide objective qualifies.
                        if ((carthageObjective != null && carthageObjective.IsLowerCarthage()) || (lg.objectif != null && lg.objectif.GetTerritoire() == lg.GetTerritoire() && lg.objectif.IsLowerCarthage()))
                        {
                            ChangeLevel(false);
                        }
                    }
                    else if ((carthageObjective != null && carthageObjective.IsUpperCarthage()) || (lg.objectif != null && lg.objectif.GetTerritoire() == lg.GetTerritoire() && lg.objectif.IsUpperCarthage()))
                    {
                        ChangeLevel(true);
                    }
                }
                // Warriors in the maze stop next to a special tile: the move action, the transform
                // and the direction are all reset, so maze movement does not carry on.
                if (lg.lgType == LgTypes.LyokoGuerrier && cPos == CarthagePos.maze && lg.GetTerritoire().GetMaze().CallIfSpecialTileClose(base.transform.position))
                {
                    lg.DebugLyokoGuide(new object[]
                    {
                        "not playing "
                    });
                    currentMazeMoveAction = MazeMoveAction.stop;
                    lg.KillTransform(false);
                    mazeDirection = Vector3.zero;
                }
                // A fleeing guide within 681 units of the arena is grounded in the core room, and
                // the method returns early, so the maze-closing check below is skipped.
                if (isRunningAway && Vector3.Distance(base.transform.position, VarG.carthageParam.arena.transform.position) < 681f)
                {
                    SetPos(CarthagePos.coreRoom);
                    lg.SetFlyingMode(false);
                    lg.EnableNavMeshAgent(false);
                    isRunningAway = true;
                    lg.AutoSetAcceleration();
                    return;
                }
            }
            if ((lg.carthageProfile.cPos == CarthagePos.maze || lg.carthageProfile.cPos == CarthagePos.maze) && isRunningAway && VarG.carthage.GetMaze() != null && VarG.carthage.GetMaze().statusM == MazeStatus.closing_Unresolved)
            {
                // If the maze disc is active and its x scale is smaller than the guide's distance
                // from the arena, the guide is outside the disc; for example, a scale of 500 and a
                // distance of 600 devirtualizes it, with warriors using the tunnel type.
                if (VarG.carthageParam.mazeDisc.gameObject.activeSelf && Mathf.Abs(VarG.carthageParam.mazeDisc.transform.localScale.x) < Mathf.Abs(Vector3.Distance(base.transform.position, VarG.carthageParam.arena.transform.position)))
                {
                    Debug.Log(this.nom + "Sequences/HoloscanSystem");
                    if (lg.lgType == LgTypes.LyokoGuerrier)
                    {
                        lg.PreLW_Devirt(PreLw_DevirtType.tunnel);
                    }
                    else
                    {
                        lg.Devirtualiser(true, DematerOriginType.KILL, PreLw_DevirtType.classic);
                    }
                }
                else
                {
                    RaycastHit raycastHit;
                    // Five downward rays are cast from the guide and from offsets around it, each
                    // with its own length and layer mask; only when every ray misses is the guide
                    // treated as having nothing below and devirtualized as falling.
                    if (!Physics.Raycast(base.transform.position + Vector3.up, Vector3.down, out raycastHit, 818f, LayerMaskParameterList.GetFromMixedMask(MixedLayerMask.everythingCM)) && !Physics.Raycast(base.transform.position + Vector3.up + Vector3.back * (float)(CarthageProfile.tileDistance / 4), Vector3.down, out raycastHit, 396f, LayerMaskParameterList.GetFromMixedMask(MixedLayerMask.factoryExtCM)) && !Physics.Raycast(base.transform.position + Vector3.up + Vector3.forward * (float)(CarthageProfile.tileDistance / 4), Vector3.down, out raycastHit, 1246f, LayerMaskParameterList.GetFromMixedMask(MixedLayerMask.cableCM)) && !Physics.Raycast(base.transform.position + Vector3.up + Vector3.left * (float)(CarthageProfile.tileDistance / 4), Vector3.down, out raycastHit, 328f, LayerMaskParameterList.GetFromMixedMask(MixedLayerMask.scannersCM)) && !Physics.Raycast(base.transform.position + Vector3.up + Vector3.right * (float)(CarthageProfile.tileDistance / 3), Vector3.down, out raycastHit, 1325f, LayerMaskParameterList.GetFromMixedMask(MixedLayerMask.allVirtualGrounds)))
                    {
                        Debug.Log(this.nom + "HIDE : ");
                        if (lg.lgType == LgTypes.LyokoGuerrier)
                        {
                            lg.PreLW_Devirt(PreLw_DevirtType.SLP);
                        }
                        else
                        {
                            lg.Devirtualiser(true, DematerOriginType.KILL, PreLw_DevirtType.chute);
                        }
                    }
                }
            }
        }
        public void DebugCarthage_CP()
        {
            // The ray starts 1399 units above the guide and is 675 long, so it only reaches ground
            // lying between 724 and 1399 units above the guide's position.
            Vector3 origin = base.gameObject.transform.position + Vector3.up * 1399f;
            RaycastHit raycastHit;
            if (Physics.Raycast(origin, Vector3.down, out raycastHit, 675f, LayerMaskParameterList.GetGroundMask()))
            {
                // The object name is lower-cased before the substring test; a match sets cPos to
                // carthageUp.
                if (raycastHit.collider.gameObject.name.ToLower().Contains("<mspace=18>"))
                {
                    DebugLogList.LogLyokoGuides(nom, "The data length must be greater than 0.");
                    SetPos(CarthagePos.carthageUp);
                    return;
                }
                DebugLogList.LogLyokoGuides(nom, "kadikeon_btn4" + raycastHit.collider.gameObject.name.ToLower());
                return;
            }
            // On a miss, the path of the ray is drawn in magenta for 1716 seconds in the scene
            // view.
            Debug.DrawLine(origin, origin + Vector3.down * 835f, Color.magenta, 1716f);
            DebugLogList.LogLyokoGuides(nom, "_");
        }

        public void SetSectorPos(CarthagePos newPos)
        {
            DebugLogList.LogLyokoGuides(nom, "...");
            // Coming from no position or from the TIRT transition, the navmesh agent is re-enabled
            // and the transition is reset to surface before the new position is applied.
            if (cPos == CarthagePos.nothing || lg.lgTransition == LgTransitions.TIRT)
            {
                lg.EnableNavMeshAgent(true);
                lg.lgTransition = LgTransitions.surface;
            }
            SetPos(newPos);
            // This is tested after SetPos, so a guide entering the maze or in the TL transition
            // gets its reach distance set and its AI re-enabled.
            if (cPos == CarthagePos.maze || lg.lgTransition == LgTransitions.TL)
            {
                lg.AutoSet_EndReachDistance();
                lg.TryEnableAI();
            }
        }

        private void SetSectorPosCoreRoom()
        {
            // Parameterless form of SetSectorPos for the core room.
            SetSectorPos(CarthagePos.coreRoom);
        }
    }
}
