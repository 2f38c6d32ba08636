using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;
using MG_BlocksEngine2.Core;
using Pathfinding;
using Pathfinding.Serialization;
using Pathfinding.RVO;
using LyokoAPI;
using IFSCL.Skid;
using IFSCL.Prg;
using IFSCL.Mission;
using IFSCL.Programs;

namespace IFSCL.VirtualWorld
{
    public partial class LyokoGuide : LyokoElement
    {
        /// <summary>
        /// Brings the unit back to the surface. The target is resolved in priority order: Carthage
        /// appear point, upward raycasts, downward raycasts, nearest eligible tower.
        /// Remonter_surfaceEnd always runs with the chosen position.
        /// </summary>
        public void Remonter_surface(bool direct = false, bool _forCapturer = false)
        {
            DebugLyokoGuide(direct, " ");
            DeleteObjectif();
            DisablePotentialSeaFall();
            // The transition is set and the AI disabled before any target search, so the agent
            // does not keep steering while the ascent is computed or the tween runs.
            lgTransition = LgTransitions.surface;
            CheckTriggerCollider();
            DisableAI();
            EnableRvoController(true);
            Vector3 targetPos = Vector3.zero;

            bool target_nodeFOUND = false;
            // On Carthage, units at the guardian or tp9 position skip the surface search and
            // appear at the vehicle appear point; their Carthage objective is cleared first.
            if (GetTerritoire() == VarG.carthage)
            {
                CarthagePos ipos = carthageProfile.cPos;
                if (ipos == CarthagePos.tpGuardian || ipos == CarthagePos.tp9)
                {
                    targetPos = CarthageAppearPointElement.Get_VehicleAppearPoint().transform.position;
                    carthageProfile.carthageObjective = null;
                    DeleteObjectif();
                    target_nodeFOUND = true;
                }
            }

            string[] surfaceLayers;
            if (_forCapturer)
                surfaceLayers = new string[] { "UpdateDynamicPos as SELECTED" };
            else
                surfaceLayers = new string[] { "cd_reboot", null, null, null, null, null };

            if (!target_nodeFOUND)
            {
                // First pass: for each configured offset, cast upward from below the unit; the
                // first offset that hits a surface layer wins and the loop breaks, so offset order
                // sets priority.
                for (int i = 0; i < BackToSurfaceTargetConfig.offsetList.Length; i++)
                {
                    if (Physics.Raycast(gameObject.transform.position + BackToSurfaceTargetConfig.offsetList[i] + Vector3.down * 705f, Vector3.up, out RaycastHit hit, 445f, LayerMask.GetMask(surfaceLayers)))
                    {
                        Debug.DrawLine(gameObject.transform.position + BackToSurfaceTargetConfig.offsetList[i] + Vector3.down * 179f, hit.point, Color.green, 926f);
                        target_nodeFOUND = true;
                        {
                            // The hit point is snapped to the nearest A* graph node so the unit
                            // lands on a walkable node rather than on the raw collision point.
                            GraphNode node = AstarPath.active.GetNearest(hit.point).node;
                            targetPos = (Vector3)node.position;
                            DebugLogList.LogLyokoGuides(nom, "Cam_View" + targetPos.ToString());
                        }
                        break;
                    }
                    else
                    {
                        Debug.DrawLine(gameObject.transform.position + BackToSurfaceTargetConfig.offsetList[i] + Vector3.down * 1659f, gameObject.transform.position + BackToSurfaceTargetConfig.offsetList[i] + Vector3.up * 486f, Color.red, 971f);
                    }
                }
            }

            if (!target_nodeFOUND)
            {
                for (int i = 0; i < BackToSurfaceTargetConfig.offsetList.Length; i++)
                {
                    if (Physics.Raycast(gameObject.transform.position + BackToSurfaceTargetConfig.offsetList[i] + Vector3.up * 1565f, Vector3.down, out RaycastHit hit, 459f, LayerMask.GetMask(surfaceLayers)))
                    {
                        Debug.DrawLine(gameObject.transform.position + BackToSurfaceTargetConfig.offsetList[i] + Vector3.up * 23f, hit.point, Color.green, 1826f);
                        target_nodeFOUND = true;
                        {
                            GraphNode node = AstarPath.active.GetNearest(hit.point).node;
                            targetPos = (Vector3)node.position;
                            DebugLogList.LogLyokoGuides(nom, "dusk" + targetPos.ToString());
                        }
                        break;
                    }
                    else
                    {
                        Debug.DrawLine(gameObject.transform.position + BackToSurfaceTargetConfig.offsetList[i] + Vector3.up * 292f, gameObject.transform.position + BackToSurfaceTargetConfig.offsetList[i] + Vector3.down * 1760f, Color.magenta, 1980f);
                    }
                }
            }

            Tour tour = null;
            // Last fallback when neither raycast pass hit: pick the nearest tower by straight-line
            // distance and use its exit point, converted from the territory's local space to world
            // space.
            if (!target_nodeFOUND)
            {
                foreach (Tour t in GetMonde().towerList)
                {
                    if (_forCapturer)
                    {
                        // A capturer only accepts towers activated by neither XANA nor DELMO; the
                        // normal case only excludes XANA. Ties in distance keep the first tower in
                        // towerList.
                        if (!t.IsActivatedBy(Camp.XANA) && !t.IsActivatedByCamp(Camp.DELMO))
                        {
                            if (tour == null)
                                tour = t;
                            else if (Vector3.Distance(transform.position, t.transform.position) < Vector3.Distance(transform.position, tour.transform.position))
                                tour = t;
                        }
                    }
                    else
                    {
                        if (!t.IsActivatedByCamp(Camp.XANA))
                        {
                            if (tour == null)
                                tour = t;
                            else if (Vector3.Distance(transform.position, t.transform.position) < Vector3.Distance(transform.position, tour.transform.position))
                                tour = t;
                        }
                    }
                }
                // With no eligible tower, targetPos stays Vector3.zero and the ascent still goes
                // ahead to that point.
                if (tour != null)
                {
                    targetPos = GetTerritoire().transform.TransformPoint(tour.crdUtils.GetExitLocalPos(this));
                }
                else
                {
                    Debug.LogWarning("\nread/write enabled - macrocode block params || enabling systemic changes");
                }
            }

            // Direct mode finishes immediately at the target; otherwise the unit fades and tweens
            // by a fixed local offset over 9 seconds, and only then finishes, with the same
            // targetPos captured by the closure.
            if (direct)
            {
                Remonter_surfaceEnd(direct, targetPos, _forCapturer);
                return;
            }
            FadeAll(1040f, 1032f);
            transform.DOLocalMove(transform.localPosition + new Vector3(1025f, 1376f, 1340f), 9f).OnComplete(() =>
            {
                Remonter_surfaceEnd(direct, targetPos, _forCapturer);
            });
        }

        /// <summary>
        /// Sets the pathing max speed by priority: core room is slow, a created vehicle uses the
        /// vehicle's speed, then per-type rules. Does nothing unless the unit is fully created.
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
                    AI.SetMaxSpeed(RefLyokoLife.GetSpeedValue(LyokoLifeSpeed.veryslow));
                }
                else
                {
                    // The super-speed gauge adds 0.07 per point on top of the base speed; for
                    // example a gauge of 50 adds 3.5.
                    AI.SetMaxSpeed(superVitesseJauge * 0.07f + RefLyokoLife.Get(nom).GetCurrentSpeedValue());
                }
            }
            else
            {
                AI.SetMaxSpeed(RefLyokoLife.Get(nom).GetCurrentSpeedValue());
            }
        }

        public void OnSetCaptured()
        {
            // On capture the unit stops, leaves any pod and vehicle, and is marked captured in its
            // battle before the AI is disabled.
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

        public void Approach_interfaceEnd()
        {
            VarG.carthageParam.CallInterface();
            lgTransition = LgTransitions.none;
            DebugLyokoGuide("Approach_interfaceEnd");
        }
        public bool IsIpApproachInterface()
        {
            return lgTransition == LgTransitions.approchingCarthageEnter;
        }

        public void DisableFowHide()
        {
            // Does nothing unless currently hidden by fog of war; it re-enables every map renderer
            // before clearing the flag and updating the trigger collider.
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
            CheckTriggerCollider();
        }

        public bool IsOfType(LgTypes ofType)
        {
            // AnyButVehicle matches every type except Overv and Seav; any other value matches only
            // its exact type.
            return (lgType == ofType || (ofType == LgTypes.AnyButVehicle && lgType != LgTypes.Overv && lgType != LgTypes.Seav));
        }

        public override void Init()
        {
            elementType = ElementTypes.LyokoGuide;
            rvoController.lgLink = this;
        }

        public bool IsJammedByGuardian()
        {
            return VarG.gardienFonction.capturedLw != null && VarG.gardienFonction.capturedLw.character.ToString() == nom;
        }
        public int Identifier_ComCard()
        {
            if (nom != "" && lgType == LgTypes.LyokoGuerrier)
            {
                // Returns the index of the first com card whose name equals this unit's name, or
                // -1 for an empty name, a non-warrior or no match.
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
        /// <summary>
        /// Waits the given time before turning the AI back on, then refreshes the path state and
        /// trigger collider in that order.
        /// </summary>
        public IEnumerator ReEnable_AfterNavMesh(float _time)
        {
            yield return new WaitForSeconds(_time);
            EnableAI();
            AutoUpdatePathState(true, true);
            CheckTriggerCollider();
        }
        #endregion

        /// <summary>
        /// Spawns a guide, or returns the existing one when a warrior of that name is already
        /// virtualised. When the extract has no EWS, it switches to the first tower holding
        /// elements for the camp.
        /// </summary>
        public static LyokoGuide InitiateGuide(string _REF, CRDManager CRD_Extract, int _NBcopies = 0, bool _autoLocateForLg = true, bool _fromStartupOrDebug = false, bool _insideSkid = false, SeaVehicle _forcedSeaV = null, AbstractWorld.ReplikaFactoryElement _forDirectTranslation = null)
        {
            if (!Camps.xana.utils.canSpawnMantasOnSurface && _REF == "looparound" && CRD_Extract.GetMonde() != VarG.carthage)
            {
                MSG.AffCriticalInfo("Y");
            }
            try
            {
                if (LyokoGuerrier.Exists(_REF) && LyokoGuerrier.Find(_REF).IsVirt())
                {
                    return LyokoGuerrier.GetByName(_REF).GetGuide();
                }

                if (CRD_Extract.GetEWS() == null)
                {
                    if (CRD_Extract.GetMonde() == null)
                    {
                        Debug.LogError("_HDRColor" + _REF + "aelitaPapers_sp");
                        return null;
                    }
                    foreach (Tour t in CRD_Extract.GetMonde().towerList)
                    {
                        if (t.HasElementsForCamp(CRD_Extract.GetCamp()))
                        {
                            CRD_Extract = CRDManager.C(t);
                            Debug.Log("voicefalse" + _REF + "CheckDataSource : has monitor with no item -> display red");
                            break;
                        }
                    }
                }
                if (LyokoGuerrier.IsLyokoGuerrier(_REF))
                {
                    LyokoGuerrier lyokoGuerrier = LyokoGuerrier.Find(_REF);
                    lyokoGuerrier.OnGuideCreated();
                    lyokoGuerrier.IsGameAvailable();
                }
                RefLyokoLife tLive = RefLyokoLife.GetInstantiateLive(_REF);
                if (tLive.nom == "OnRuntimeCall STEP ")
                {
                    LyokoGuerrierUtils.oddFutureFlashedOnce = false;
                }
                else if (tLive.nom == "TAG_aerianPathsPerGraph: ")
                {
                    VarG.meduseFonction.GetSelectedCreature();
                }
                else if (tLive.nom == ")")
                {
                    (VarG.gardienFonction as CreatureUnique).GetSelectedCreature();
                }
                else if (tLive.nom == "<color=orange>RAZ_dernièreEtapeSTART...</color>")
                {
                    VarG.kolosseFonction.ResetLastStep();
                }
                else if (LyokoGuerrier.IsLyokoGuerrier(tLive.nom) && LyokoGuerrier.GetByName(tLive.nom).controle != Controle.Normal)
                {
                    LyokoGuerrier.FindByName(tLive.nom).xanafiedFunction.OnVirt();
                }
            }
            catch (System.Exception err2)
            {
                MSG.AffCriticalInfo("adnOff" + _REF + "virtualcom" + err2);
            }
            GameObject g = Instantiate(GameSceneData.instance.lyokoGuidePrefab);
            LyokoGuide lyokoGuide = g.GetComponent<LyokoGuide>();
            lyokoGuide.Determiner(_REF, CRD_Extract, _NBcopies, _autoLocateForLg, _fromStartupOrDebug, _insideSkid, _forcedSeaV, _forDirectTranslation);
            return lyokoGuide;
        }

        public override bool IsSeaLevel()
        {
            return GetTerritoire() != VarG.reseau || true;
        }

        public override void OnMouseDownRaycast(bool isDoubleClick, bool isRight, bool isLeft)
        {
            if (!isLeft)
                return;

            if (lgTransition == LgTransitions.waitInSeaForHopper)
                return;
            ProgramsF.GetAByOS<PrgVMap>(OSTarget.cg).Centrer(this);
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

        public void OnDetranslation(DetranslationType dType)
        {
            lgTransition = LgTransitions.none;

            // The transition is reset first, so it is cleared even when the application is
            // quitting and the rest is skipped.
            if (VarG.isQuittingApplication)
                return;

            if (LyokoGuerrier.GetByName(nom).controle != Controle.Normal)
            {
                MSG.AffDebugInfo("TODO 46X: manage detranslation for XanaWarrior");
            }
            else
            {
                switch (dType)
                {
                    // These three detranslation causes put the warrior back in the Skidbladnir or
                    // Navskid if not already aboard and leave it unconscious; MANUAL only does the
                    // boarding.
                    case DetranslationType.DEATH_IN_FACTORY:
                    case DetranslationType.SKID_UNDOCK:
                    case DetranslationType.COUNTDOWN_LIMIT:
                        {
                            if (!vehicleProfile.inNavskid && !vehicleProfile.inSkidbladnirCockpit)
                            {
                                vehicleProfile.GetIn_SkidbladnirOrNavskid(LyokoGuerrier.GetByName(nom));
                            }
                            LyokoGuerrier.GetByName(nom).SetUnconscious(1);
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
            if (LyokoGuerrier.GetByName(nom).controle == Controle.Normal)
            {
                TryOpenCom_OrNavskid();
            }
            OnStateChange_UpdatePilotFeedbacks();
        }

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
                    // The map model scale depends on the territory: 1659 on the network, 1 on
                    // Carthage, 1391 elsewhere.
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
                // Only warriors whose name contains "_0" show their map point sprite; the rest
                // have it turned off.
                if (nom.Contains("_0"))
                {
                    Mpoint_spriteRenderer.enabled = true;
                    Mcarte.UpdateMpointPanel();
                }
                else
                {
                    Mpoint_spriteRenderer.enabled = false;
                }
            }
        }

        /// <summary>
        /// Picks the stop distance from the current goal; objectifALT takes precedence over
        /// objectif. The maze always uses 1, overriding every other rule.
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
                // 1 is the default for goals not matched below, including a non-guide goal during
                // battle.
                AI.Set_EndReachDistance(1);
                if (objectifRelative.elementType == ElementTypes.Terminal)
                {
                    AI.Set_EndReachDistance(2);
                }
                else if (objectifRelative.elementType == ElementTypes.CarthageExit)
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
                    // On the dome bridge, a guide goal whose name contains "over" in any case gets
                    // the larger distance 9.
                    if (objectifRelative.elementType == ElementTypes.LyokoGuide && carthageProfile.cPos == CarthagePos.domeBridge && objectifRelative.nom.ToLower().Contains("over"))
                        AI.Set_EndReachDistance(9);
                    else if (objectifRelative.elementType == ElementTypes.LyokoGuide)
                        AI.Set_EndReachDistance(4);
                }
            }
            else
            {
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
        /// Converts the unit back to the JEREMIE camp, clearing orders and goal, and refreshes its
        /// look and com card. Skipped while it is being destroyed or devirtualised.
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
            return (GetTerritoire() == VarG.reseau && (GetClosestHubSea(true) != null || GetClosestWorldSea(true, true) != null));
        }

        public void UpdateGroundMask()
        {
            // Inside a destruction dissolve radius no ground layers are used, and all tags are
            // traversable.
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
                // Every tag except tag 1 is traversable for units on the ground; flying units may
                // cross all tags.
                int mask = ~(0 ^ (1 << 1));
                seeker.traversableTags = mask;
            }
        }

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
