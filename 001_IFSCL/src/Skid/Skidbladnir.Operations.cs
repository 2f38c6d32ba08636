/*
 * Gathers the Skidbladnir's runtime operations: checks for flying down to a tower, entering a
 * current or reaching the garage, plus docking, undocking, damage routing, per-tick updates and
 * rebuilding from a savegame. Most actions either change state on the linked guide or start a
 * transition through DoSkidTransition. They then notify supercalculator programs fetched through
 * ProgramsF.GetA_SC so their views follow. Damage goes to the docking field when
 * WillDockingFieldReceiveDamage allows it, otherwise to the base vehicle logic. UpdateTimer runs
 * only while the build status is created and detects moves into or out of replika by comparing
 * lastRegisteredSector with the guide's territory.
 */
using IFSCL.AbstractWorld;
using IFSCL.Programs;
using IFSCL.VirtualWorld;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.Skid
{
    public partial class Skidbladnir : SeaVehicle
    {

        /// <summary>
        /// Returns true only when none of the four blockers apply: already at tower level, a guide
        /// transition in progress, no tower nearby, or docked anywhere (dockedType other than
        /// none).
        /// </summary>
        public bool CanFlyDownToTower()
        {
            if (isAtTowerLevel) return false;
            if (linkedLGuide.IsInTransition()) return false;
            if (linkedLGuide.towerProfile.HasTowerProximity() == false) return false;
            if (dockedType != SeaVehicleDockType.none) return false;
            return true;
        }

        /// <summary>
        /// The null check comes first, so IsUnconscious is never called on a missing driver.
        /// </summary>
        public bool IsPilotNull_Or_Unconscious()
        {
            return seaDriver == null || seaDriver.IsUnconscious();
        }

        /// <summary>
        /// Both OnTransitionEnd and OnTransitionFinished end in CompleteSkidTransition, so either
        /// callback finishes the current transition.
        /// </summary>
        void OnTransitionEnd()
        {
            CompleteSkidTransition();
        }

        #region == OPERATIONS == 
        public void Operate()
        {
            if (!mainAxisLocked)
            {
                mainAxisLocked = false;
                if (mainAxis.damaged)
                {
                    // A damaged axis costs a fixed 264 damage only when HULL is 106 or more; at
                    // exactly 105 it is used with no penalty. That damage still goes through
                    // Endommager's routing, so the docking field may absorb it.
                    if (linkedLGuide.HULL > 105)
                        Endommager(264);
                }
                UseModule(mainAxis, true);
            }
            // Runs even when the axis is locked, so models are refreshed after every call.
            SkidModelManager.UpdateAllModels();
        }
        /// <summary>
        /// Static entry point: does nothing when no instance exists, otherwise resets that instance
        /// after a restart.
        /// </summary>
        public static void RazALL_FromRestart()
        {
            if (instance) instance.RAZ_FromRestart();
        }

        /// <summary>
        /// Builds one debug string by appending, for each module in skidModulesOrder, a running
        /// counter (0, 2, 4, ...), fixed text and the module name, then prints it once.
        /// </summary>
        public void LogModulesOrder()
        {
            string a = "territoire";
            int b = 0;
            foreach (SkModule c in skidModulesOrder)
            {
                a += b + "-------------------------------All Actions are loaded-------------------------------" + 3.ToString() + "annexeCarteClose" + c.ToString() + "annexeCarteClose";
                b += 2;
            }
            MSG.AffDebugInfo(a);
        }
        /// <summary>
        /// Both parameters are replaced by fixed words before use, so the result depends only on
        /// the two random numbers. Each number plus its lowercased word is stored as one half, and
        /// the return value is the two halves joined in order.
        /// </summary>
        public string FillBuildCode(string baseLetter1, string baseLetter2)
        {
            int rand = UnityEngine.Random.Range(-14, -120);
            int rand2 = UnityEngine.Random.Range(82, 23);
            baseLetter1 = "calculRouteImpo";
            baseLetter2 = "overboard";
            splitBuildCode_part1 = rand + baseLetter1.ToLower();
            splitBuildCode_part2 = rand2 + baseLetter2.ToLower();
            return rand + baseLetter1.ToLower() + rand2 + baseLetter2.ToLower();
        }



        /// <summary>
        /// Clears the guide's transition to none before storing the target tower, so
        /// skidGoingToTower starts from a clean transition state.
        /// </summary>
        public void SetObjectif(Tour t)
        {
            DebugLogList.LogSkid("SET TRANSITION NONE");
            linkedLGuide.lgTransition = LgTransitions.none;
            towerTarget = t;
            DoSkidTransition(LgTransitions.skidGoingToTower);
        }

        /// <summary>
        /// Reads the tower ID the guide currently has access to; it is not compared with dockedType
        /// here.
        /// </summary>
        public int GetDockedTower()
        {
            return linkedLGuide.univID_accessibleTower;
        }

        public override void OnSectorChanged(Territoire _t)
        {
            base.OnSectorChanged(_t);
            // The network generator follows the guide transform only in reseau sectors and is
            // removed in every other sector type.
            if (_t.tType == TerritoireType.reseau) VarG.reseauParam.EnableGenerator(linkedLGuide.transform); else VarG.reseauParam.RemoveGenerator();
            DangerLevelAlgorithm_SMap.instance.OnSkidSectorChange(_t);
            ProgramsF.GetA_SC<PrgClonageLG>().OnSkidChangeSector(_t);
            ProgramsF.GetA_SC<PrgSkidControl>().graph.OnSkidSectorChanged(_t);
            ProgramsF.GetA_SC<PrgMonoscan>().OnSkidSectorChanged();
            ProgramsF.GetA_SC<PrgVMap>().OnSkidSectorChanged(_t);
            // Only carthage and surface sectors are remembered as the last Lyoko sector; other
            // sector types leave the previous value in place.
            if (_t.tType == TerritoireType.carthage || _t.tType == TerritoireType.surface) lastRegisteredSector_FromLYOKO = _t;
        }

        /// <summary>
        /// The coroutine is stopped only when the flag says it runs, and the flag is then cleared
        /// so a second call skips StopCoroutine. Module repair batches are emptied either way.
        /// </summary>
        public void StopRepairAllModules()
        {
            if (RepairModulesCC_running)
            {
                DebugLogList.LogSkid("StopRepairAllModules");
                StopCoroutine(RepairModulesCC);
                RepairModulesCC_running = false;
            }
            foreach (SkidModule c in skidModules)
            {
                // Only modules with a repair in progress are removed from the batch.
                if (c.repairInProgress)
                {
                    c.RemoveFromRepairBatch(true);
                }
            }
        }

        /// <summary>
        /// A null save leaves state untouched. A destroyed save powers down and dematerialises.
        /// Created, materialised and dematerialising saves rebuild the vehicle in its saved sector,
        /// place it, restore HP and navskids, and replay saved transitions. Other statuses do
        /// nothing.
        /// </summary>
        public void LoadFromSavegame(IFSCL.Save.SkidbladnirData _data)
        {
            if (_data == null) return;
            switch ((VirtualBuildStatus)_data.vbs)
            {
                case VirtualBuildStatus.destroyed:
                    Init_RawPowerState(RawPowerState.NotPowered);
                    if (IsMater()) Devirtualiser(DematerOriginType.MANUAL);
                    break;
                case VirtualBuildStatus.created:
                case VirtualBuildStatus.materialised:
                case VirtualBuildStatus.dematerialising:
                    Init_RawPowerState(RawPowerState.PowerReceived);
                    // An empty sector name falls back to carthage so the Territoire lookups below
                    // have a name.
                    if (_data.tName == "") _data.tName = "carthage";
                    lastSectorWhileDestroying = _data.tName;
                    worldPosOnDestroying = _data.worldPos;
                    //
                    StartMaterialisation(true, Territoire.GetByName(_data.tName), Territoire.GetByName(_data.tName).transform.InverseTransformPoint(_data.worldPos));
                    //
                    if (_data.garageSkidDock)
                    {
                        // Placement order matters: a garage dock wins, then a saved tower dock (-1
                        // means none), then a network position, then a carthage position.
                        // Otherwise a tower in the sector is chosen automatically.
                        quickTeleport.To_GarageOrOutside(true);
                    }
                    else if (_data.towerDockUnivID != -1)
                    {
                        quickTeleport.To_Sector_Tower(Territoire.GetByName(_data.tName), Tour.GetByUnivID(_data.towerDockUnivID), false);
                        // Teleporting to the tower does not dock; DockToTower sets the docked
                        // state for the saved tower.
                        DockToTower(Tour.GetByUnivID(_data.towerDockUnivID), false, true);
                    }
                    else if (VarG.reseauParam.IsNamed(_data.tName))
                    {
                        quickTeleport.To_SeaPos(_data.worldPos, false);
                    }
                    else if (VarG.carthageParam.IsNamed(_data.tName))
                    {
                        quickTeleport.To_Sector_WorldCrd(Territoire.GetByName(_data.tName), _data.worldPos, false);
                        // -1 means no saved carthage position, so the profile keeps whatever
                        // position the teleport gave it.
                        if (_data.carthagePos != -1)
                        {
                            GetGuide().carthageProfile.SetPos((CarthagePos)_data.carthagePos);
                        }
                    }
                    else
                    {
                        DebugLogList.LogSkid("To_Sector_AutoTower");
                        quickTeleport.To_Sector_AutoTower(Territoire.GetByName(_data.tName), false);
                    }
                    Debug.Log("SKIDBLADNIR lastRegisteredSector " + lastRegisteredSector.GetNom());
                    //
                    gotDamagedSinceLastReceiveTransm = _data.gotDamagedSinceLastReceiveTransm;
                    SetShield_Hp(_data.shield, true);
                    SetHull_Hp(_data.hull, true);
                    //
                    foreach (var item in _data.navskids)
                    {
                        // Each saved navskid is looked up by its name and restores its own saved
                        // data.
                        Navskid r = Navskid.GetNavskidByName(item.nom);
                        r.LoadFromSavegame_AsNavskid(item);
                    }
                    //
                    if (_data.wasGoingToGarage)
                    {
                        // The transition flags are not exclusive. Each set flag issues its own
                        // DoSkidTransition, in this order: garage, leaving world, leaving hub,
                        // reaching world, reaching hub.
                        VarG.skidbladnir.DoSkidTransition(LgTransitions.skidGoingToGarage);
                    }
                    if (_data.wasLeavingWorld || _data.wasLeavingWorldWaiting)
                    {
                        // Either leaving-world flag, including the waiting variant, restarts the
                        // same skidLeavingWorld transition.
                        VarG.skidbladnir.DoSkidTransition(LgTransitions.skidLeavingWorld);
                    }
                    if (_data.wasLeavingHub)
                    {
                        VarG.skidbladnir.DoSkidTransition(LgTransitions.skidLeavingHub);
                    }
                    if (_data.wasReachingWorld)
                    {
                        VarG.skidbladnir.DoSkidTransition(LgTransitions.skidReachingWorld);
                    }
                    if (_data.wasReachingHub)
                    {
                        VarG.skidbladnir.DoSkidTransition(LgTransitions.skidReachingHub);
                    }
                    break;
                default:
                    break;
            }
        }

        #region == EVENTS ==

        public bool skidIsAfter1HourReconnectionAfterDestruction()
        {
            // True only while materialised with the docking field at its maximum. Any field damage
            // makes it false until the field is fully healed.
            if (IsMater() && dockingFieldLife == maxDockingFieldLife) return true;
            return false;
        }

        /// <summary>
        /// Returns false at the first module without a build order; an empty module list returns
        /// true.
        /// </summary>
        public bool AreAllCommandsReady()
        {
            foreach (SkidModule c in skidModules)
            {
                if (!c.buildOrdered)
                {
                    return false;
                }
            }
            return true;
        }

        #endregion
        public void TirerTorpilles()
        {
        }
        public void OperateDockingField(float _a)
        {
            // Opens the docking field program first when it is closed and the Lyoko connection is
            // up.
            if (!ProgramsF.GetA_SC<PrgSkidDockingField>().IsOpen(false)) if (ProgramsF.GetA_SC<PrgConnexionLyoko>().GetStatus() == ConnexionStatus.CONNECTED) ProgramsF.GetA_SC<PrgSkidDockingField>().Execution(false, false);
            // Positive _a heals and negative _a damages, clamped to 0..maxDockingFieldLife; for
            // example, life 30 with a max of 100 and _a of -50 gives 0.
            SetDockingField(Mathf.Clamp(dockingFieldLife + _a, 0, maxDockingFieldLife), false);
            // A zero amount is reported as damage, not healing.
            if (_a > 0) ProgramsF.GetA_SC<PrgSkidDockingField>().OnHealReceived();
            else ProgramsF.GetA_SC<PrgSkidDockingField>().OnDamageReceived();
        }
        public override void UpdateTimer()
        {
            // Does nothing unless the build status is created. Otherwise it runs the base timer,
            // then sector tracking, autopilot and drain effects.
            if (GetStatus() != VirtualBuildStatus.created) return;
            base.UpdateTimer();
            //
            if (lastRegisteredSector != linkedLGuide.GetTerritoire())
            {//CHANGE SECTOR

                // Sector changes that neither leave nor enter replika are not recorded by this
                // block.
                if (lastRegisteredSector == VarG.replika)
                {

                    // This null check guards only the shell lookup and close; the two leave hooks
                    // below run regardless. The shell is looked up once to test for it and again
                    // to close it.
                    if (lastRegisteredSector != null)

                        if (PrgVirtualShell.GetByMV(lastRegisteredSector.GetSuperc(), false) != null)

                            PrgVirtualShell.GetByMV(lastRegisteredSector.GetSuperc(), true).CloseWin(false);

                    LyokoGuerrierUtils.OnSkidLeavingReplika(lastRegisteredSector);
                    LyokoGuideUtilities.OnSkidLeavingReplika();

                    //
                    SetLastRegisteredSector(linkedLGuide.GetTerritoire());

                }
                else if (linkedLGuide.GetTerritoire() == VarG.replika)
                {
                    // The new sector is recorded before OnSkidEnters, which reads
                    // lastRegisteredSector's supercalculator. Shells open only when the guide's
                    // supercalculator is not the Lyoko one.
                    SetLastRegisteredSector(linkedLGuide.GetTerritoire());
                    VarG.replikaParam.OnSkidEnters(lastRegisteredSector.GetSuperc());
                    if (linkedLGuide.GetSuperc() != VarG.scLyoko) PrgVirtualShell.ExecutionMultiple(linkedLGuide.GetSuperc());
                }

            }
            //
            if (autopilot)
            {
                // Autopilot re-checks heading only while the turbo helix has a non-zero target and
                // the guide is not mid-transition.
                if (turboHelix.targetSpeed != 0)
                {
                    if (!linkedLGuide.IsInTransition())
                    {
                        // The target Y rotation is truncated to int before it is compared with the
                        // Lyoko direction.
                        if ((int)capRotationTarget.y != GetLyokoDirection())
                        {
                            // If the closest world sea is the Lyoko supercalculator and it is not
                            // built, the turbo helix target is zeroed, but only while the
                            // propulsors still have a target. No turning transition is requested.
                            if (VarG.scLyoko.GetStatus() != VirtualBuildStatus.created && (linkedLGuide.GetClosestWorldSea(true) == VarG.scLyoko))
                            {
                                if (propulsors.targetSpeed != 0) turboHelix.SetSpeedTarget(0, false, true);
                            }
                            else
                            {
                                Debug.Log("skidAutoPilot direction in sea doesn't match anymore, we re-ask for a test");
                                DoSkidTransition(LgTransitions.skidAUTO_TurnToLyoko);
                            }
                        }
                    }
                }
            }
            //
            if (DrainFx != null) DrainFx.SetActive(IsSkidbladnirDrained());
            ProgramsF.GetA_SC<PrgSkidDockingField>().OnDrainUpdate();
            ProgramsF.GetA_SC<PrgSkidDockingField>().graph.CheckStatus();
        }

        //DEGATS ET AMELIORATIONS
        public override void Endommager(float _damage = 0f, bool withFX = false)
        {
            // Only a created vehicle takes damage. The flag below is set before routing, so even
            // damage absorbed by the docking field counts for the next transmission report.
            if (GetStatus() != VirtualBuildStatus.created) return;
            //
            gotDamagedSinceLastReceiveTransm = true;
            //
            if (WillDockingFieldReceiveDamage())
            {
                DebugLogList.LogSkid("DAMAGE dockingField received");
                // The damage is passed negated, so OperateDockingField clamps it and reports
                // damage while the hull stays untouched.
                OperateDockingField(-_damage);
                return;
            }
            DebugLogList.LogSkid("DAMAGE received");
            base.Endommager(_damage, withFX);
            if (withFX)
                Fx_Vmap.Create(FxType.skidHit, linkedLGuide.transform.position, lastRegisteredSector, linkedLGuide.gameObject.layer, linkedLGuide.gameObject);
            // Opens skid control when it is closed and the connection is up, so OnDamageReceived
            // reaches an open program.
            if (!ProgramsF.GetA_SC<PrgSkidControl>().IsOpen(false)) if (ProgramsF.GetA_SC<PrgConnexionLyoko>().GetStatus() == ConnexionStatus.CONNECTED) ProgramsF.GetA_SC<PrgSkidControl>().Execution(false, false);
            ProgramsF.GetA_SC<PrgSkidControl>().OnDamageReceived();
        }
        #endregion
        void OnTransitionFinished()
        {
            CompleteSkidTransition();
        }

        #region == AUTOMATIC METHODS ==
        public bool CanBeReachedInGarage(bool onlyIfDocked)
        {
            // Both the garage and the skid must be created.
            if (VarG.garageSkid.GetStatus() != VirtualBuildStatus.created || GetStatus() != VirtualBuildStatus.created) return false;
            // With onlyIfDocked, the skid must be roughly docked to the garage; otherwise it only
            // needs to sit at the garageSkid carthage position.
            if (onlyIfDocked)
            {//POUR LE SKID
                if (!IsKindaDockedToGarage()) return false;
            }
            else if (linkedLGuide.carthageProfile.cPos != CarthagePos.garageSkid) return false;
            return true;
        }

        public bool TryEnterCurrent()
        {
            DebugLogList.LogSkid("TryEnterCurrent");
            // Entry targets are tried in a fixed priority (garage anchor, hub, world, data tunnel,
            // core passage), and the first match wins. Returns false in a transition, when docked,
            // when nothing matches, or when the world sea has open grips but is not created.
            if (!linkedLGuide.IsInTransition())
            {
                if (!IsDocked())
                {
                    if (linkedLGuide.carthageProfile.IsAtOutGarageAnchor() && VarG.garageSkid.GetStatus() == VirtualBuildStatus.created)
                    {
                        DoSkidTransition(LgTransitions.skidEnteringGarage);
                        return true;
                    }
                    else if (readyToEnterHub && linkedLGuide.GetClosestHubSea(true).connected)
                    {
                        DoSkidTransition(LgTransitions.skidEnteringHub);
                        return true;
                    }
                    else if (readyToEnterWorld && linkedLGuide.GetClosestWorldSea(true).gripsOpened)
                    {
                        if (linkedLGuide.GetClosestWorldSea(true).GetStatus() == VirtualBuildStatus.created)
                        {
                            DoSkidTransition(LgTransitions.skidEnteringWorld);
                            return true;
                        }
                        else return false;
                    }
                    else if (linkedLGuide.carthageProfile.HasTunnelProximity() != null)
                    {

                        // A closed tunnel without bypassTunnel raises an open query instead of
                        // entering, but still returns true.
                        if (!bypassTunnel && linkedLGuide.carthageProfile.HasTunnelProximity().IsClosed(true))
                        {
                            ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("query_DataTunnel_Open");
                        }
                        else
                        {
                            DoSkidTransition(LgTransitions.skidEnteringTunnel);
                        }
                        return true;
                    }
                    else if (linkedLGuide.carthageProfile.HasCorePassageProximity() && CanShowSectorMoves())
                    {
                        // The core passage checks the tunnel of the guide's current sector, not
                        // the proximity tunnel.
                        if (!bypassTunnel && CarthageTunnelElement.GetTunnelFromSector(linkedLGuide.territoire).IsClosed(true))
                        {
                            ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("query_DataTunnel_Open");

                        }
                        else
                        {
                            DoSkidTransition(LgTransitions.skidEnteringPassage);
                        }
                        return true;
                    }
                }
            }
            return false;
        }




        #endregion
        public override bool UnDock(bool withErrorMessage = true, bool direct = false, bool _toOrbit = true, bool _onlyIfPilot = false)
        {
            // Only garage or tower docks can be left; anything else shows an optional anomaly and
            // returns false.
            if (IsKindaDockedToGarage() || dockedType == SeaVehicleDockType.tower)
            {
                if (!direct)
                {
                    // A non-direct undock from the garage needs a driver, and any non-direct
                    // undock fails while drained; a direct undock skips both checks.
                    if (dockedType==SeaVehicleDockType.garageSkid && seaDriver==null)
                    {
                        if (withErrorMessage) PrgAnomaly.ExecuteDetailled(OSTarget.SC, MSG.GetSentence("skidCannotUndockGarageNoLw"), ProgramsF.GetA_SC<PrgSkidControl>(), true, default(TimeSpan));
                        return false;
                    }
                }
                if (!direct)
                    if (IsSkidbladnirDrained())
                    {
                        if (withErrorMessage) PrgAnomaly.ExecuteDetailled(OSTarget.SC, MSG.GetSentence("skidUndockingFailing"), ProgramsF.GetA_SC<PrgSkidControl>(), true, default(TimeSpan));
                        return false;
                    }
                // Repairs stop before the dock state changes, so modules leave their repair
                // batches.
                StopRepairAllModules();
                if (dockedType == SeaVehicleDockType.tower && linkedLGuide != null)
                {
                    // The energy transmission program is told which tower was left, using the
                    // guide's accessible tower ID as an index into Tour.liste.
                    ProgramsF.GetA_SC<PrgEnergieTransm>().OnSkidUndock(Tour.liste[linkedLGuide.univID_accessibleTower]);

                    // Leaving a tower in a replika supercalculator tags that replika as having had
                    // a dock and calls DisableAllTowers(true).
                    if (lastRegisteredSector != null)
                        if (lastRegisteredSector.GetSuperc().IsReplika())
                        {
                            VarG.replikaParam.TagOneTowerHadDocked();
                            Camps.jeremie.DisableAllTowers(true);
                        }

                }
                // dockedType is cleared before the notifications below, so each receiver reads the
                // undocked state.
                dockedType = SeaVehicleDockType.none;
                VarG.garageSkid.OnDockingStatusChange();
                //
                linkedLGuide.VmapObject.GetComponent<Animator>().SetBool("isDockedToTower", false);
                linkedLGuide.TryEnableAI();
                linkedLGuide.VmapObject.GetComponent<SkidbladnirVmap>().OnDockingStatusChange(dockedType, false);
                ProgramsF.GetA_SC<PrgSkidControl>().OnDockingStatusChange(dockedType);
                ProgramsF.GetA_SC<PrgSkidDockingField>().OnDockingStatusChange(dockedType);
                ProgramsF.GetA_SC<PrgSkidTrans>().OnDockingStatusChange(dockedType);
                ProgramsF.GetA_SC<PrgReplikaFactoryMap>().OnSkidUndock();
                ProgramsF.GetA_SC<PrgReplikaFactoryPlan>().OnSkidUndock();
                ProgramsF.GetA_SC<PrgSuperscan>().CheckSkidDockingStatus();
                LyokoGuideUtilities.OnSkidUndock();
                CheckRefills();
                AutoDamageModuleCheck();
                CallAutoPilotAI();
                ProgramsF.GetA_SC<PrgReplikaFactoryMap>().OnDockingStatusChange();
                return true;
            }
            else
            {
                if (withErrorMessage) PrgAnomaly.ExecuteDetailled(OSTarget.SC, MSG.GetSentence("skidUndockingFailing"), ProgramsF.GetA_SC<PrgSkidControl>(), true, default(TimeSpan));
                return false;
            }
        }

        public void OnDestroyedScOrDisconnectedHub(Supercalculateur _sc = null)
        {
            // Does nothing unless materialised.
            if (!IsMater()) return;
            if (readyToEnterHub || readyToEnterWorld)
            {
                // While positioned to enter a hub or world, the skid leaves only if both
                // conditions hold: the nearest world sea is missing or not created, and the
                // nearest hub sea is missing or disconnected.
                if (linkedLGuide.GetClosestWorldSea(true, true) == null || linkedLGuide.GetClosestWorldSea(true, true).GetStatus() != VirtualBuildStatus.created)
                {
                    if (linkedLGuide.GetClosestHubSea(true) == null || !linkedLGuide.GetClosestHubSea(true).connected)
                    {
                        Debug.Log("skid automatically leave the hub or world as it's destroyed or disconnected");
                        DoSkidTransition(LgTransitions.skidLeavingWorld);
                    }
                }

            }
            // Separately, if the given supercalculator is the one the guide is in, the skid is
            // devirtualised with KILL origin.
            if (_sc != null && linkedLGuide.GetSuperc() == _sc)
            {
                Devirtualiser(DematerOriginType.KILL);
            }
        }

        public override void RestoreSubmits()
        {
            // Skips everything, including the base restore, until a submit has been saved once.
            // Modules restore in skidModulesOrder before the base runs.
            if (!savedSubmitOnce) return;
            foreach (SkModule c in skidModulesOrder)
            {
                GetModuleByEnm(c).Restore();
            }
            base.RestoreSubmits();
        }



        public void RazCoroutines()
        {
            // Each of the four stored coroutines is stopped only if it has a reference; the
            // references themselves are not cleared here.
            if (entrerCC != null) StopCoroutine(entrerCC);
            if (sortirCC != null) StopCoroutine(sortirCC);
            if (entrerHubCC != null) StopCoroutine(entrerHubCC);
            if (locRoutineCC != null) StopCoroutine(locRoutineCC);
        }
    }
}
