/*
 * Moves a guide out to the overworld. It clears its tower, pod, objective and interface state,
 * then places it at the arena in Carthage's core room. It also refreshes the guide's com card
 * display and tests whether it is close enough to the materialised Skidbladnir's network object.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;
using IFSCL.Programs;
using IFSCL.Skid;
using JetBrains.Annotations;
using Pathfinding.RVO;
using UnityEngine;

namespace IFSCL.VirtualWorld
{
    public partial class LyokoGuide : LyokoElement
    {
        /// <summary>
        /// Every per-location state is reset before the move, so nothing from the old sector
        /// carries into Carthage. If this guide is selected, its map stops following it.
        /// </summary>
        public void OnExitToOvworldPart2()
        {
            inDestructionDissolveRadius = false;

            SetFlyingMode(true);
            towerProfile.ClearCurrentTower();
            skidPodProfile.SetCurrentPod(null);
            DeleteObjectif();
            currentActionInterface = ActionInterface.none;
            lgTransition = LgTransitions.surface;
            carthageProfile.SetPos(CarthagePos.coreRoom);
            carthageProfile.UpdateCarthageObjective(null);
            carthageProfile.insideTunnel = null;
            if (IsSelected())
            {
                ProgramsF.GetAByOS<PrgVMap>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()).EndFollow();
            }

            // The territory is set before the teleport, and the reparent and layer change happen
            // after it, so ChangerTerritoireEnd sees the final placement.
            SetTerritoire(VarG.carthage);
            TeleportToPosAlt(VarG.carthageParam.arena.transform.position, true);
            transform.SetParent(VarG.carthage.graph.transform);
            gameObject.layer = VarG.carthage.graph.layer;
            ChangerTerritoireEnd();

            if (HasComCard())
            {
                PrgComCarte.FindCCByID(numero_Ca).DisplayMainMenuIfNoBloc();
            }

            // The fall is cancelled last, after the teleport has placed the guide.
            CancelChute();
        }

        public void RefreshComCard()
        {
            // The com card number is refreshed first, so HasComCard and GetCCByID use the current
            // value.
            Update_NumComCard();
            if (HasComCard())
            {
                PrgComCarte.GetCCByID(numero_Ca).RefreshDisplay();
            }
        }

        /// <summary>
        /// Returns false whenever Skidbladnir is not materialised. Otherwise it returns true when
        /// the guide is under 1754 units from the network object: a distance of 1000 gives true and
        /// 2000 gives false.
        /// </summary>
        public bool Elevator_redTrapClose(bool dbgMsg = false)
        {
            // The log only fires on the path that returns false.
            if (dbgMsg && Skidbladnir.instance.IsMater() == false)
            {
                Debug.Log("Elevator_redTrapClose");
            }

            if (Skidbladnir.instance.IsMater() == false)
            {
                return false;
            }
            if (dbgMsg)
            {
                if (Vector3.Distance(transform.position, Skidbladnir.instance.GetReseau().transform.position) < 523)
                {
                    Debug.Log("veery");
                }
                else
                {
                    Debug.Log(" ");
                }
            }

            // Only the 1754 threshold affects the result; the 523 check above only changes the
            // debug log.
            return Vector3.Distance(transform.position, Skidbladnir.instance.GetReseau().transform.position) < 1754f;
        }
    }
}
