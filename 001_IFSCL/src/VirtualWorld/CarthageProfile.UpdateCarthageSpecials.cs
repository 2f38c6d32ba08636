/*
 * Handles how a guide moves between the zones of Carthage, such as the core room, maze, arena,
 * garage skid, elevators and dome bridge, and keeps each follower's zone and objective in step
 * with the guide it follows. Zone changes go through SetPos, which also passes the new zone to
 * nested guides and runs the hooks for leaving the key room or maze. UpdateCarthageSpecials
 * compares this guide's zone with the followed guide's zone. It then starts core, maze or arena
 * moves, or sets objectives that route through garageSkidEntry, the pods or the dome bridge.
 * Elevator exits, maze targeting and core-room teleports use DOTween moves and physics raycasts.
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
        /// Run on a follower with the guide it follows, in objLG. Each block below compares the two
        /// zones (cPos) and transitions and acts independently, so one call can both start a move
        /// and change objectives.
        /// </summary>
        public void UpdateCarthageSpecials(LyokoGuide objLG)
        {
            // If objLG carries a nested guide, that guide is compared instead.
            if ((bool)objLG.nestedIN)
            {
                objLG = objLG.nestedIN;
            }
            // Core moves are only tried when HasVol is true.
            if (this.lg.HasVol())
            {
                // Keeps the exit check below from firing in the same call that entered the core.
                bool enteredCore = false;
                // The followed guide counts as core-bound if it is moving to the core room from
                // the dome void or is already in the core room.
                if ((objLG.lgTransition == LgTransitions.coreRoom && objLG.carthageProfile.cPos == CarthagePos.domeVoid) || objLG.carthageProfile.cPos == CarthagePos.coreRoom)
                {
                    // The follower enters only when it is near the south pole and has no
                    // transition running.
                    if ((this.cPos != CarthagePos.coreRoom) && this.HasElementProximity(VarG.carthageParam.southPole) && this.lg.lgTransition == LgTransitions.none)
                    {
                        this.EnterCore();
                        enteredCore = true;
                    }
                }
                // The reverse case: the followed guide is leaving the core room or already back in
                // the dome void, and the follower is near coreDown.
                if (!enteredCore && ((objLG.lgTransition == LgTransitions.coreRoom && objLG.carthageProfile.cPos == CarthagePos.coreRoom) || objLG.carthageProfile.cPos == CarthagePos.domeVoid))
                {
                    if ((this.lg.carthageProfile.cPos != CarthagePos.domeVoid) && this.HasElementProximity(VarG.carthageParam.coreDown) && this.lg.lgTransition == LgTransitions.none)
                    {
                        this.SortirCore();
                    }
                }
            }
            // Guides of type Monstre never follow into the maze or arena and never copy elevator
            // waits.
            if (this.lg.lgType != LgTypes.Monstre)
            {
                bool enteredMaze = false;
                if (objLG.lgTransition == LgTransitions.maze || objLG.carthageProfile.cPos == CarthagePos.maze)
                {
                    if (this.cPos != CarthagePos.maze)
                    {
                        this.GetIn_Maze();
                        enteredMaze = true;
                    }
                }
                // Arena entry needs the follower within 8 units of the arena. If the maze was
                // entered just above, it is skipped.
                if (!enteredMaze && (objLG.lgTransition == LgTransitions.toArena || objLG.carthageProfile.cPos == CarthagePos.arena))
                {
                    if (this.cPos != CarthagePos.arena && Vector3.Distance(this.transform.position, VarG.carthageParam.arena.transform.position) < 8f)
                    {
                        this.GetIn_Arena_FromMaze();
                    }
                }
                // When both share a zone and the followed guide waits for an elevator, the
                // follower takes on the same wait flag and carthageObjective.
                if (objLG.carthageProfile.cPos == this.cPos && objLG.carthageProfile.waitForElevator)
                {
                    this.waitForElevator = objLG.carthageProfile.waitForElevator;
                    this.carthageObjective = objLG.carthageProfile.carthageObjective;
                }
            }
            // These checks read the parent of the followed guide, not the nested guide chosen at
            // the top.
            if (objLG.GetParentIfNested().lgTransition == LgTransitions.enterTunnel || objLG.GetParentIfNested().lgTransition == LgTransitions.toTunnel || objLG.GetParentIfNested().lgTransition == LgTransitions.territoire)
            {
                if (this.cPos == CarthagePos.domeVoid)
                {
                    // The alternative objective is only reset when it differs from what
                    // HasTunnelProximity returns, so repeated calls don't keep resetting it.
                    if (this.lg.objectifALT != objLG.GetParentIfNested().carthageProfile.HasTunnelProximity())
                    {
                        this.lg.SetObjectif(objLG.GetParentIfNested().carthageProfile.HasTunnelProximity(), true);
                        Debug.Log("SET ALTERNATIVE OBJECTIVE for follower on following into tunnel");
                    }
                }
            }
            // Zone-to-zone routing only applies when the zones differ and neither side is in the
            // dome void, and the followed guide is not on the dome bridge.
            if ((objLG.carthageProfile.cPos != this.cPos) && (objLG.carthageProfile.cPos != CarthagePos.domeBridge) && (objLG.carthageProfile.cPos != CarthagePos.domeVoid) && (this.cPos != CarthagePos.domeVoid))
            {
                if (objLG.carthageProfile.cPos == CarthagePos.arena)
                {
                    // From the garage skid, the follower is first sent to garageSkidEntry until it
                    // is close to it, then on to the arena.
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
            // In the garage skid, the follower heads for the pod entrance once the followed guide
            // is on a pod or the pilot pod, or is aimed at a PodsEntrance element.
            if ((objLG.carthageProfile.cPos == this.cPos) && (objLG.carthageProfile.cPos == CarthagePos.garageSkid))
            {
                if (objLG.skidPodProfile.IsOnAnyPod() || objLG.IsOnPilotPod() || (objLG.objectif != null && objLG.objectif.elementType == ElementTypes.PodsEntrance))
                {
                    this.lg.SetObjectif(VarG.carthageParam.embarkingPod_entrance, true);
                }
            }
            // Copies a dome-bridge objective unless the follower is in the dome void or core room.
            if ((objLG.objectif == VarG.carthageParam.domeBridge) && (this.cPos != CarthagePos.domeVoid) && (this.cPos != CarthagePos.coreRoom))
            {
                this.UpdateCarthageObjective(VarG.carthageParam.domeBridge);
            }
        }

        /// <summary>
        /// A mazeTarget placed exactly at the world origin counts the same as having none.
        /// </summary>
        public bool HasMazeTarget()
        {
            if (mazeTarget != null && mazeTarget.transform.position != Vector3.zero)
            {
                return true;
            }
            else
            {
                return false;
            }
        }



        /// <summary>
        /// Called when a maze move finishes, and goes straight on to OnEnterMazeTileReached.
        /// </summary>
        public void EndMoveMazeTweenReplacer()
        {
            DebugLogList.LogLyokoGuides(this.nom, "EndMoveMazeTweenReplacer");
            OnEnterMazeTileReached();
        }


        /// <summary>
        /// Does nothing if the guide is missing, paralysed in mid-air, unconscious, supersmoked or
        /// not fully created.
        /// </summary>
        public void ExitCarthageElevator(bool direct = false, CarthageAscenseur ascenseur = null)
        {
            if (this.lg == null || this.lg.midAirParalysis || this.lg.IsUnconscious() || this.lg.IsSupersmoked() || this.lg.status != VirtualBuildStatus.created)
            {
                return;
            }
            DebugLogList.LogLyokoGuides(this.nom, "ExitCarthageElevator");
            // The inOutElevator transition stays set while the two-second move runs.
            // ExitCarthageElevatorEnded runs when the move completes.
            this.lg.lgTransition = LgTransitions.inOutElevator;
            // Reparents the guide from the elevator onto the territory graph so it no longer moves
            // with the cabin.
            this.transform.SetParent(this.lg.GetTerritoire().graph.transform);
            // The elevator's position decides the exit. At its primary position the guide steps
            // out into the dome or garage elevator room, and otherwise onto the dome bridge or
            // garage skid.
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
                // The zone is set before the move starts, so cPos already shows the destination
                // while the tween runs. The true flag makes DOMove snap to whole-number positions.
                this.transform.DOMove(ascenseur.outTarget_Primary.position, 2f, true).OnComplete(delegate { this.ExitCarthageElevatorEnded(direct, ascenseur); });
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
                this.transform.DOMove(ascenseur.outTarget_Secondary.position, 2f, true).OnComplete(delegate { this.ExitCarthageElevatorEnded(direct, ascenseur); });
            }
            // A guide that exits into the garage skid no longer needs garageSkidEntry as its
            // alternative objective.
            if (cPos == CarthagePos.garageSkid && this.lg.objectifALT == VarG.carthageParam.garageSkidEntry)
            {
                this.lg.DeleteObjectifAlternatif(true);
            }
        }

        /// <summary>
        /// Has no parameters, so it can be passed as a callback. It ends a level change upward at
        /// the dome void position.
        /// </summary>
        void ChangeLevelEnd_ToDomeVoid()
        {
            this.ChangeLevelEnd(Direction.haut, VarG.carthageParam.domeVoid.transform.position);
        }

        /// <summary>
        /// Returns true only when RevealMazeTile accepts the collider. Without a forced
        /// collider, the ray starts 5 units above the point and reaches 15 down, so maze ground
        /// must lie within 10 below it. Its name must also contain "maze".
        /// </summary>
        public bool SetMazeTarget(Vector3 newPosition, Collider forcedCollider = null)
        {
            DebugLogList.LogLyokoGuides(this.nom, "SetMazeTarget " + newPosition.ToString());
            if (forcedCollider != null)
            {
                if (this.RevealMazeTile(forcedCollider, newPosition))
                {
                    return true;
                }
                return false;
            }
            else
            {
                // The debug line shows only the first 10 units of the 15-unit ray.
                Debug.DrawLine(newPosition + Vector3.up * 5f, newPosition + Vector3.up * 5f + Vector3.down * 10f, Color.grey, 5f);
                // Only colliders on the mazeGround layer can be hit.
                if (Physics.Raycast(newPosition + Vector3.up * 5f, Vector3.down, out RaycastHit hitMaze2, 15f, LayerMaskParameterList.GetFromMixedMask(MixedLayerMask.mazeGround)))
                {
                    // The hit object's name is lowercased before the check, so "Maze" or "MAZE"
                    // also match.
                    if (hitMaze2.collider.gameObject.name.ToLower().Contains("maze"))
                    {
                        if (this.RevealMazeTile(hitMaze2.collider, newPosition))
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

        /// <summary>
        /// A guide that is running away, has no transition, and stands inside the maze entry zone
        /// or arena zone 2 goes to the arena instead. The bounds test uses the renderer's
        /// axis-aligned box.
        /// </summary>
        void SetInMaze()
        {
            if (this.lg.lgTransition == LgTransitions.none && this.isRunningAway)
            {
                if (VarG.carthageParam.mazeEntryZone.GetComponent<MeshRenderer>().bounds.Contains(this.lg.transform.position)
                    || VarG.carthageParam.arenaZone2.GetComponent<MeshRenderer>().bounds.Contains(this.lg.transform.position))
                {
                    this.GetIn_Arena_FromMaze();
                    return;
                }
            }
            // Velocity is cleared and AI is turned off before flying mode is set. The maze is then
            // crossed by local avoidance movement in the air, not by pathfinding.
            this.lg.rvoController.velocity = Vector3.zero;
            this.lg.lgTransition = LgTransitions.none;
            this.lg.EnableRvoController(true);
            this.lg.DisableAI();
            this.SetPos(CarthagePos.maze);
            this.lg.SetFlyingMode(true);
            this.lg.AutoSet_EndReachDistance();
        }


        public bool HasCorePassageProximity()
        {
            if (this.lg.GetTerritoire().corePassage == null)
            {
                return false;
            }
            // Within 50 units of the core passage's entry point counts as close. Territories
            // without a core passage always return false.
            return Vector3.Distance(this.transform.position, this.lg.GetTerritoire().corePassage.GetTransform_EnterOrigin().position) < 50f;
        }

        public void SetPos(CarthagePos _newCarthagePos)
        {
            if (this.cPos != _newCarthagePos)
            {
                DebugLogList.LogLyokoGuides(this.nom, "set new carthagePos: " + _newCarthagePos.ToString());
            }
            // The old zone is stored before it is overwritten, because the hooks below react to
            // what was left.
            bool wasInKeyRoom = this.cPos == CarthagePos.keyRoom;
            bool wasInMaze = this.cPos == CarthagePos.maze;
            this.cPos = _newCarthagePos;
            // Each non-null nested guide gets the same zone through its own SetPos, which passes
            // it further down its own nested guides.
            foreach (LyokoGuide follower in this.lg.nestedLG)
            {
                if (follower!= null)
                {
                    follower.carthageProfile.SetPos(_newCarthagePos);
                }
            }
            // This also runs when SetPos is called with keyRoom again while already in the key
            // room.
            if (wasInKeyRoom)
            {
                CarthageBridge.TryEraseKeyRoomBridge();
            }
            // Fires only on a direct change from the maze to the arena.
            if (wasInMaze && this.cPos == CarthagePos.arena)
            {
                this.lg.OnBackFromMazeToArena();
            }
        }

        public void SetDomeBridge_IfConfirmed()
        {
            // The ray starts 2 units above the guide and reaches 15 down, so ground up to 13 below
            // the guide is found.
            Vector3 vector = this.gameObject.transform.position + Vector3.up * 2f;
            if (Physics.Raycast(vector, Vector3.down, out RaycastHit hitInfo, 15f, LayerMaskParameterList.GetVmapTerritoireMask()))
            {
                // Only the first ground hit counts. If its name doesn't contain "domebridge", the
                // zone stays unchanged.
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
            // AI is turned off and the objective deleted before the guide is placed, so it doesn't
            // keep following an old path from before the teleport.
            this.lg.DisableAI();
            this.lg.SetTerritoire(VarG.carthage);
            this.lg.triggerCollider.enabled = true;
            bool wasInMaze = false;
            if (this.cPos == CarthagePos.maze)
            {
                wasInMaze = true;
            }
            this.lg.DeleteObjectif();
            this.lg.lgTransition = LgTransitions.none;
            this.SetPos(CarthagePos.coreRoom);
            // The passed null clears any Carthage objective.
            this.UpdateCarthageObjective(null);
            // The guide is placed at coreDown, the same point that UpdateCarthageSpecials checks
            // before leaving the core.
            this.transform.position = VarG.carthageParam.coreDown.transform.position;
            if (this.lg.HasComCard())
            {
                Programs.PrgComCarte.GetCCByID(this.lg.numero_Ca).DisplayMainMenuIfNoBloc();
            }
            // Undoes the maze's flying setup from SetInMaze: gravity comes back on and flying mode
            // and reach distance are set again for normal ground.
            if (wasInMaze)
            {
                this.lg.rvoController.SetGravity(true);
                this.lg.AutoSetFlyingMode();
                this.lg.AutoSet_EndReachDistance();
            }
            // Reloads the standing order last, once territory, zone and position are all set.
            this.lg.orderProfile.OnLanding_ReloadOrder(this.lg);
        }

        /// <summary>
        /// A goal zone is turned into intermediate element objectives based on the current zone.
        /// The checks are independent, so several calls can be made in order. For example, for
        /// garageSkid from the arena, the calls pass arena, then garageSkidEntry, then
        /// towerCarthage. From towerRoom, only garageSkidEntry is passed.
        /// </summary>
        public void UpdateCarthageObjective(CarthagePos target_CarthagePos)
        {
            // CarthagePos.nothing leaves objectives unchanged.
            if (target_CarthagePos != CarthagePos.nothing)
            {
                if (target_CarthagePos == CarthagePos.garageSkid && this.cPos != CarthagePos.towerRoom)
                {
                    this.UpdateCarthageObjective(VarG.carthageParam.arena);
                }
                // The key room is reached through the core unless the guide is already in the
                // garage skid.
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

    }
}
