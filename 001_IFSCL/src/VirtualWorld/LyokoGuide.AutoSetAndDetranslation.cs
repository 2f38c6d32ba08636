/*
 * Tunes and reacts to a guide's state on the virtual map. It sets the pathfinding agent's maximum
 * speed, arrival distance and walkable layers and tags from the guide's position, vehicle, order,
 * target and flight state. It handles capture, detranslation and dexanafication by stopping
 * movement, leaving pods or vehicles, resetting orders and refreshing pilot feedback. Other
 * members undo fog-of-war hiding, scale the map model per territory, answer type, name and
 * com-card queries, and route left clicks to centring the map view. Several methods check
 * lgTransition or reset it to none before acting.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;
using Pathfinding;
using Pathfinding.RVO;
using LyokoAPI;
using IFSCL.Skid;
using IFSCL.Programs;

namespace IFSCL.VirtualWorld
{
    public partial class LyokoGuide : LyokoElement
    {

        /// <summary>
        /// Chooses one max speed by priority: core room, then an active vehicle, then the warrior
        /// rules, then the guide's own speed. Each branch returns, so only one value is applied.
        /// Nothing happens unless the guide is fully created.
        /// </summary>
        public void AutoSet_AiSpeed()
        {
            if (this.status != VirtualBuildStatus.created)
                return;

            if (carthageProfile.cPos == CarthagePos.coreRoom)
            {
                AI.SetMaxSpeed(RefLyokoLife.GetSpeedValue(LyokoLifeSpeed.slow));
                return;
            }

            if (vehicleProfile.current != null && vehicleProfile.current.status == VirtualBuildStatus.created)
            {
                AI.SetMaxSpeed(RefLyokoLife.Get(vehicleProfile.current.nom).GetCurrentSpeedValue());
                return;
            }

            if (lgType == LgTypes.LyokoGuerrier)
            {
                if (orderProfile.savedOrder == LyokoOrder.throwLG)
                {
                    // A warrior whose saved order is throwLG moves at the very slow preset instead
                    // of its own speed.
                    AI.SetMaxSpeed(RefLyokoLife.GetSpeedValue(LyokoLifeSpeed.veryslow));
                }
                else
                {
                    // The super speed gauge adds 0.07 per point on top of the base speed, so a
                    // gauge of 50 adds 3.5.
                    AI.SetMaxSpeed(superVitesseJauge * 0.07f + RefLyokoLife.Get(nom).GetCurrentSpeedValue());
                }
            }
            else
            {
                AI.SetMaxSpeed(RefLyokoLife.Get(nom).GetCurrentSpeedValue());
            }
        }

        /// <summary>
        /// Movement stops and the guide leaves its pod and vehicle before the AI is disabled. If a
        /// battle guide exists, its blocageATT is set to CAPTURED.
        /// </summary>
        public void OnSetCaptured()
        {
            StopMove(false, false);

            skidPodProfile.SetCurrentPod(null);

            vehicleProfile.GetOut_OverVehicle(true);

            if (battleProfile.GetBattleGuide(this) != null)
            {
                battleProfile.GetBattleGuide(this).blocageATT = BlocageType.CAPTURED;
            }
            DisableAI();
            OnStateChange_UpdatePilotFeedbacks();
        }

        /// <summary>
        /// Asks the carthage parameters to call the interface, then clears the transition.
        /// </summary>
        public void Approach_interfaceEnd()
        {
            VarG.carthageParam.CallInterface();
            lgTransition = LgTransitions.none;
            DebugLyokoGuide("Approach_interfaceEnd");
        }

        /// <summary>
        /// Does nothing unless the guide is hidden. Otherwise it turns rendering back on for the
        /// map point, the map object, every child renderer of Mcarte and its line, and hides the
        /// indicator. It then clears the flag.
        /// </summary>
        public void DisableFowHide()
        {
            if (!hiddenByFOW)
                return;
            Mpoint_spriteRenderer.forceRenderingOff = false;
            if (VmapObject != null)
                VmapObject.gameObject.SetActive(true);
            Renderer[] renderers = Mcarte.GetComponentsInChildren<Renderer>();
            foreach (Renderer renderer in renderers)
                renderer.forceRenderingOff = false;
            Mcarte.line.forceRenderingOff = false;

            hiddenByFowIndicator.SetActive(false);

            hiddenByFOW = false;
            // The trigger collider is rechecked last, after hiddenByFOW is already false.
            CheckTriggerCollider();
        }

        public bool IsOfType(LgTypes ofType)
        {
            // AnyButVehicle matches every type except Overv and Seav. Any other value matches only
            // the exact type.
            return (lgType == ofType || (ofType == LgTypes.AnyButVehicle && lgType != LgTypes.Overv && lgType != LgTypes.Seav));
        }

        /// <summary>
        /// True when this guide's nom is one of the given names.
        /// </summary>
        public bool IsNamed(params Lex[] names)
        {
            // Compares each Lex's ToString with nom. The first match returns true, and an empty
            // array returns false.
            foreach (Lex name in names)
            {
                if (nom == name.ToString())
                {
                    return true;
                }
            }
            return false;
        }

        public void SetTransition(LgTransitions transition)
        {
            lgTransition = transition;
        }

        /// <summary>
        /// Tags the element as a guide and gives the RVO controller a back-reference to it.
        /// </summary>
        public override void Init()
        {
            elementType = ElementTypes.LyokoGuide;
            rvoController.lgLink = this;
        }

        public bool IsJammedByGuardian()
        {
            // Jammed when the guardian has captured a warrior whose character name equals this
            // guide's nom.
            return VarG.gardienFonction.capturedLw != null && VarG.gardienFonction.capturedLw.character.ToString() == nom;
        }
        /// <summary>
        /// Returns the index of the first com card in PrgComCarte.liste whose nom matches. It
        /// returns -1 for non-warriors or when no card matches.
        /// </summary>
        public int Identifier_ComCard()
        {
            if (nom != "" && lgType == LgTypes.LyokoGuerrier)
            {
                for (int i = 0; i < PrgComCarte.liste.Count; i++)
                {
                    if (nom == PrgComCarte.GetCCByID(i).nom)
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        #region Call Functions/Coroutines
        #endregion

        public bool IsSeaLevel()
        {
            return GetTerritoire() != VarG.reseau || true;
        }

        /// <summary>
        /// Acts only on left clicks, and not while the guide waits in the sea for a hopper. The
        /// click centres the VMap program on this guide. If the guide is a skid in the network and
        /// in battle, the combat action window also runs Execution(true) when it is not already
        /// open.
        /// </summary>
        public override void OnMouseDownRaycast(bool isDoubleClick, bool isRight, bool isLeft)
        {
            if (!isLeft)
                return;

            if (lgTransition == LgTransitions.waitInSeaForHopper)
                return;
            ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC).Centrer(this);
            if (nom.Contains("skid") && GetTerritoire().tType == TerritoireType.reseau)
            {
                if (battleProfile.inBattle)
                {
                    if (!battleProfile.currentCombatScene.actionCombat.IsOpen())
                    {
                        battleProfile.currentCombatScene.actionCombat.Execution(true);
                    }
                }
            }
        }

        /// <summary>
        /// Clears the transition first, even when the application is quitting. For an uncontrolled
        /// warrior, factory death, skid undock and countdown limit board the Skidbladnir or Navskid
        /// if needed and make the warrior unconscious. Manual detranslation only boards. Afterwards
        /// the object is re-activated, the com or Navskid is tried for uncontrolled warriors, and
        /// pilot feedback refreshes.
        /// </summary>
        public void OnDetranslation(DetranslationType dType)
        {
            lgTransition = LgTransitions.none;

            if (VarG.isQuittingApplication)
                return;

            if (LyokoGuerrier.GetByName(nom).controle != XanaControlStatus.None)
            {
                MSG.AffDebugInfo("TODO 46X: manage detranslation for XanaWarrior");
            }
            else
            {
                switch (dType)
                {
                    case DetranslationType.DEATH_IN_FACTORY:
                    case DetranslationType.SKID_UNDOCK:
                    case DetranslationType.COUNTDOWN_LIMIT:
                        {
                            if (!vehicleProfile.inNavskid && !vehicleProfile.inSkidbladnirCockpit)
                            {
                                vehicleProfile.GetIn_SkidbladnirOrNavskid(LyokoGuerrier.GetByName(nom));
                            }
                            LyokoGuerrier.GetByName(nom).SetUnconscious(1, 0);
                            break;
                        }
                    case DetranslationType.MANUAL:
                        {
                            if (!vehicleProfile.inNavskid && !vehicleProfile.inSkidbladnirCockpit)
                            {
                                vehicleProfile.GetIn_SkidbladnirOrNavskid(LyokoGuerrier.GetByName(nom));
                            }
                            break;
                        }
                }
            }
            gameObject.SetActive(true);
            if (LyokoGuerrier.GetByName(nom).controle == XanaControlStatus.None)
            {
                TryOpenCom_OrNavskid();
            }
            OnStateChange_UpdatePilotFeedbacks();
        }

        /// <summary>
        /// The map model is skipped when nom is "incorrectValue", the status is libre or no model
        /// exists. During a level change it is only shown. Otherwise it is scaled per territory and
        /// its colours are updated.
        /// </summary>
        public void UpdateMonitoringView(bool direct)
        {
            if (nom != "incorrectValue" && status != VirtualBuildStatus.libre && VmapObject != null)
            {
                if (lgTransition == LgTransitions.changeLevel)
                {
                    VmapObject.SetActive(true);
                }
                else
                {
                    // The scale is 1659 in the network, 1 in Carthage and 1391 in any other
                    // territory.
                    if (GetTerritoire() == VarG.reseau)
                        VmapObject.transform.localScale = Vector3.one * 1659f;
                    else if (GetTerritoire() == VarG.carthage)
                        VmapObject.transform.localScale = Vector3.one;
                    else
                        VmapObject.transform.localScale = Vector3.one * 1391f;
                    VmapObject.SetActive(true);
                    VmapObject.GetComponent<SkidbladnirVmap>().UpdateVmapModel_Colors(direct);
                }
            }
            if (lgType == LgTypes.LyokoGuerrier)
            {
                // Only warriors whose nom contains "_0" show the map point and Mcarte. Other
                // warriors have the point hidden.
                if (nom.Contains("_0"))
                {
                    Mpoint_spriteRenderer.enabled = true;
                    Mcarte.Appear(direct);
                }
                else
                {
                    Mpoint_spriteRenderer.enabled = false;
                }
            }
        }

        /// <summary>
        /// Sets how close the agent must get to count as arrived. The maze always uses 1. Otherwise
        /// the target is objectifALT when set, else objectif.
        /// </summary>
        public void AutoSet_EndReachDistance()
        {
            if (carthageProfile.cPos == CarthagePos.maze)
            {
                AI.Set_EndReachDistance(1);
                return;
            }

            LyokoElement objectifRelative = null;

            if (objectifALT != null)
                objectifRelative = objectifALT;
            else if (objectif != null)
                objectifRelative = objectif;

            if (objectifRelative != null)
            {
                // 1 is applied first, so a target matching no case below keeps it. For example, a
                // non-guide target in battle stays at 1.
                AI.Set_EndReachDistance(1);
                if (objectifRelative.elementType == ElementTypes.Interface)
                {
                    AI.Set_EndReachDistance(2);
                }
                else if (objectifRelative.elementType == ElementTypes.TunnelExit)
                {
                    AI.Set_EndReachDistance(6);
                }
                else if (battleProfile.inBattle)
                {
                    if(objectifRelative.elementType == ElementTypes.LyokoGuide)
                        AI.Set_EndReachDistance(4);
                }
                else
                {
                    // On the dome bridge outside battle, a guide target whose name contains "over"
                    // needs 9. Any other guide target needs 4.
                    if (objectifRelative.elementType == ElementTypes.LyokoGuide && carthageProfile.cPos == CarthagePos.domeBridge && objectifRelative.nom.ToLower().Contains("over"))
                        AI.Set_EndReachDistance(9);
                    else if (objectifRelative.elementType == ElementTypes.LyokoGuide)
                        AI.Set_EndReachDistance(4);
                }
            }
            else
            {
                // With no target, JEREMIE's camp uses 4 and every other camp uses 5.
                if (camp == Camp.JEREMIE)
                {
                    if (battleProfile.inBattle)
                    {
                        AI.Set_EndReachDistance(4);
                    }
                    else
                    {
                        AI.Set_EndReachDistance(4);
                    }
                }
                else
                {
                    AI.Set_EndReachDistance(5);
                }
            }
        }

        /// <summary>
        /// Switches the guide to JEREMIE's camp unless it is being destroyed or
        /// pre-devirtualisation has started. Orders and the target are wiped, and the appearance
        /// and com card number are refreshed. The card image is updated only if a card is assigned.
        /// </summary>
        public void OnDexanafie()
        {
            if (this.status == VirtualBuildStatus.inDestruction || PreLW_Devirt_Started)
                return;

            camp = Camp.JEREMIE;
            orderProfile.DeleteAllOrders();
            DeleteObjectif();
            SetupAppearence();
            Update_NumComCard();
            if (HasComCard())
            {
                PrgComCarte.GetCCByID(numero_Ca).MajImage();
            }
        }

        public bool HasHubOrWorldInRange()
        {
            // True only in the network, and only when a hub or world sea is found nearby.
            return (GetTerritoire() == VarG.reseau && (GetClosestHubSea(true) != null || GetClosestWorldSea(true, true) != null));
        }

        /// <summary>
        /// Checks three cases in priority order. Inside a destruction dissolve radius, no ground
        /// layers are used and every tag is allowed. Flying adds terrainSurvol to the layers.
        /// Walking uses territoireVmap and Animal.
        /// </summary>
        public void UpdateGroundMask()
        {
            if (inDestructionDissolveRadius)
            {
                AI.SetGroundMask(LayerMask.GetMask());
                seeker.traversableTags = ~0x0;
            }
            else if (isFlying)
            {
                AI.SetGroundMask(LayerMask.GetMask("territoireVmap", "terrainSurvol", "Animal"));
                seeker.traversableTags = ~0x0;
            }
            else
            {
                AI.SetGroundMask(LayerMask.GetMask("territoireVmap", "Animal"));
                // ~(0 ^ (1 << 1)) sets every bit except bit 1, so on foot only tag 1 is not
                // traversable.
                int mask = ~(0 ^ (1 << 1));
                seeker.traversableTags = mask;
            }
        }

        /// <summary>
        /// Logs and clears the flag only while it is enabled, so repeated calls do nothing.
        /// </summary>
        public void DisablePotentialSeaFall()
        {
            if (potentialSeaFallEnabled)
            {
                DebugLyokoGuide("DisablePotentialSeaFall");
                potentialSeaFallEnabled = false;
            }
        }
    }
}
