/*
 * Resets, initialises and answers events for the Skidbladnir sea vehicle. Init sets up the
 * session: the raw power state on a fresh game, random coordinates, a shuffled module order and
 * its clue strings, and energy data. Materialisation goes through an energy request before a guide
 * is created at a territory. Raz_FromFenleren brings a materialised, powered ship back to a base
 * position and full health. Other methods follow docking, recon zones, battles, repairs and raw
 * power, and keep the skid control and docking field programs, the map view and messages in step
 * with the ship's state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using IFSCL.AbstractWorld;
using IFSCL.VirtualWorld;
using UnityEngine;
using IFSCL.Programs;
using UnityEngine.SceneManagement;
using UnityEngine.Serialization;
using System.Runtime.CompilerServices;
using Object = UnityEngine.Object;

namespace IFSCL.Skid
{

    public partial class Skidbladnir : SeaVehicle
    {

        #region skidraz

        /// <summary>
        /// Does anything only when the ship is materialised and raw power has already been
        /// received. It picks where the guide goes (stay docked in a replika, Carthage and its
        /// garage, or the Lyoko sea), records the new sector, then restores hull, shield, docking
        /// field and modules to full, turns every module off and clears the trap and recon state.
        /// </summary>
        public void Raz_FromFenleren()
        {
            if (linkedLGuide)
            {
                linkedLGuide.transform.DOKill();
            }

            // True only when the ship is docked in a replika while Carthage is not built. The ship
            // then stays docked and the sea teleport is not tried.
            bool considerSkvOnReplika = false;

            if (IsMater() && rawPowerState == RawPowerState.PowerReceived)
            {
                if (lastRegisteredSector.superc.IsReplika() && IsDocked() && VarG.carthage.GetStatus() != VirtualBuildStatus.created)
                {

                    considerSkvOnReplika = true;

                }

                if (!considerSkvOnReplika && IsDocked())
                {
                    UnDock(false, false);
                }

                RazCoroutines();

                // Set only when the ship actually moved to Carthage or the sea. Only then is
                // isAtTowerLevel cleared, so a failed teleport keeps the tower flag.
                bool src = false;

                if (VarG.carthage.GetStatus() == VirtualBuildStatus.created)
                {

                    src = true;

                    linkedLGuide.DirectTeleport(VarG.carthage);

                    if (VarG.garageSkid.GetStatus() == VirtualBuildStatus.created)
                    {
                        // The garage dock is only tried once the guide has been placed in
                        // Carthage, and only if the garage itself is built.
                        DockToGarageSkid(true, true);
                        Debug.Log("garage skid exists, so we dock the skid back to it");
                    }
                }
                else if (!considerSkvOnReplika && quickTeleport.To_ScInSea(VarG.scLyoko, false))
                {
                    src = true;
                }

                Debug.Log("SkidFenleren_01");

                if (src)
                {
                    isAtTowerLevel = false;
                }

                SetLastRegisteredSector(linkedLGuide.GetTerritoire());

                // Only a Carthage or surface sector is kept as the last Lyoko sector. Any other
                // territory clears it, so a stale value is never kept.
                if (lastRegisteredSector.tType == TerritoireType.carthage || lastRegisteredSector.tType == TerritoireType.surface)
                {
                    lastRegisteredSector_FromLYOKO = lastRegisteredSector;
                }
                else
                {
                    lastRegisteredSector_FromLYOKO = null;
                }

                Debug.Log("SkidFenleren_02");

                SetHull_Hp(100, true);

                Debug.Log("SkidFenleren_03");

                SetShield_Hp(100, true);

                Debug.Log("SkidFenleren_04");

                SetDockingField(maxDockingFieldLife, true);

                instance.gotDamagedSinceLastReceiveTransm = false;

                Debug.Log("SkidFenleren_05");

                RepairAllModulesDirect();

                Debug.Log("SkidFenleren_06");

                turboHelix.SetSpeedTarget(0, false, true);

                Debug.Log("SkidFenleren_07");

                // Each module is switched off with UseModule(false), so after a reset nothing
                // stays active, even if it was on before.
                foreach (SkidModule module in skidModules)
                {
                    UseModule(module, false);
                }

                Debug.Log("SkidFenleren_08");

                UpdateArmsAndAxis_LockStatus();

                Debug.Log("SkidFenleren_09");

                inDigitalTrap = null;

                inReconZone = null;
                inReconZoneFound = false;

                Debug.Log("SkidFenleren_10");

            }
        }

        /// <summary>
        /// Writes the cap value into the skid control menu's slider through code, then redraws the
        /// cap rotation display so it shows the new value.
        /// </summary>
        public void SetAdditiveCapSlider(float _cap)
        {
            ProgramsF.GetA_SC<PrgSkidControl>().graph.menu.SetAdditiveCapSlider_ByCode(_cap);
            SkidPanelManager.instance.UpdateCapRotationDisplay(true);
        }

        #region move cap utilities

        /// <summary>
        /// Works only while materialised and with the turbo helix in use. Each call spins the map
        /// object one full relative turn over 1.5 seconds and flips invertMove, so calls alternate
        /// +360 and -360 degrees. Otherwise it returns false and does nothing.
        /// </summary>
        public bool TrySpecialMove()
        {
            if (IsMater() && turboHelix.inUse)
            {
                if (invertMove)
                {
                    SkidbladnirVmap.instance.gameObject.transform.DORotate(new Vector3(0, 0, 360f), 1.5f).SetRelative();
                    invertMove = false;
                }
                else
                {
                    SkidbladnirVmap.instance.gameObject.transform.DORotate(new Vector3(0, 0, -360f), 1.5f).SetRelative();
                    invertMove = true;
                }
                return true;
            }
            return false;
        }

        #endregion

        /// <summary>
        /// Returns true when the ship is built. If it is ReadyToReceivePower, hull and shield are
        /// set to 100 and WinFinalization runs. Otherwise a drained ship first calls ExpulseMeduse,
        /// then the control program is told. When the ship is not built, it calls Surcharger on
        /// VarG.scLyoko and returns false.
        /// </summary>
        public bool ReceiveCombinedRawPower()
        {
            if (GetStatus() == VirtualBuildStatus.created)
            {
                if (rawPowerState == RawPowerState.ReadyToReceivePower)
                {

                    SetShield_Hp(100, false);
                    SetHull_Hp(100, false);
                    WinFinalization();
                }
                else
                {
                    if (IsSkidbladnirDrained())
                    {
                        ExpulseMeduse();
                    }
                    ProgramsF.GetA_SC<PrgSkidControl>().OnReceiveCombinedRawPower();
                }
                return true;
            }

            VarG.scLyoko.Surcharger();
            return false;

        }

        /// <summary>
        /// Returns at the first module still being repaired or damaged, so the resolve program, the
        /// message and the regen effect check run only once the call finds every module repaired.
        /// They also need the ship built and its map object present.
        /// </summary>
        public void OnRepairModuleComplete()
        {
            foreach (SkidModule _md in skidModules)
            {
                if (_md.repairInProgress || _md.damaged)
                {
                    return;
                }
            }

            if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.created && SkidbladnirVmap.instance)
            {
                PrgResolve.ExecutionMultiple(OSTarget.SC, "blue", ProgramConfigName.resolveSkid);
                MSG.AffSentence("skidModulesRepairCompleted", OSTarget.SC, MSGcolor.blue);
                SkidbladnirVmap.instance.CheckRegenVfxDisplay();
            }
        }

        #endregion acknoeladgement commands movements

        #region initiations

        /// <summary>
        /// All the work is gated by AskForEnergyAndSEND(true). With direct set, materialisation
        /// codes are obtained first and the status is set to created at once. Without a territory
        /// the ship appears in Carthage. Without a position it uses the Carthage skid anchor. A
        /// position passed as exactly Vector3.zero equals default and is also replaced by the
        /// anchor.
        /// </summary>
        public void StartMaterialisation(bool direct = false, Territoire _t = null, Vector3 _localPos = default)
        {

            if (direct)
            {
                VarG.carthage.ObtainMaterCodes(true);
            }

            bool skidEnergyNecessity = AskForEnergyAndSEND(true);

            if (skidEnergyNecessity)
            {
                SetLastRegisteredSector(null);

                lastRegisteredSector_FromLYOKO = null;

                LockArms();

                isAtTowerLevel = false;

                // The flag holds the direct value only while LyokoGuide.Create runs, and is
                // cleared right after. Only code reached during that call sees it set.
                dontLocate_OnMaterFinished = direct;

                if (direct)
                {
                    SetStatus(VirtualBuildStatus.created);
                }

                global::DebugLogList.LogSkid("StartMaterialisation SKIDBLADNIR");

                if (_t == null)
                {
                    _t = VarG.carthage;
                }

                if(_localPos == default)
                {
                    _localPos = VarG.carthageParam.skidbladnirAnchor.transform.localPosition;
                }

                LyokoGuide.Create("skidbladnir", CRDManager.C(_t, _localPos, false), 0, false, direct);

                dontLocate_OnMaterFinished = false;
            }
        }

        /// <summary>
        /// After the docking field program is updated, refills are checked and the map's regen
        /// effect is refreshed. SkidbladnirVmap.instance is used without a check, so the map object
        /// must exist here.
        /// </summary>
        public void OnDockingFieldChange(bool direct = false)
        {
            ProgramsF.GetA_SC<PrgSkidDockingField>().OnDockingField_Change(direct);
            CheckRefills();

            SkidbladnirVmap.instance.CheckRegenVfxDisplay();
        }

        #endregion

        #region declenchements depuis divers evenements

        /// <summary>
        /// After the dive into the hub: waits until the guide reaches the skid garage, or the
        /// surface (which ends the routine without docking), then docks there and drops the
        /// autopilot. The longer copy, with room names and a refill offer that no file writes, is
        /// kept out of the build in Skidbladnir.repeats.cs.
        /// </summary>
        private IEnumerator EntrerHubContinuity()
        {
            yield return new WaitUntil(() => linkedLGuide.carthageProfile.cPos == CarthagePos.garageSkid || (linkedLGuide.carthageProfile.cPos == CarthagePos.nothing && linkedLGuide.GetTerritoire().tType == TerritoireType.surface));

            // The wait also ends on the surface. In that case no dock happens. The IsDocked check
            // keeps the ship from docking a second time if it got docked during the wait.
            if (linkedLGuide.carthageProfile.cPos == CarthagePos.garageSkid && !IsDocked())
            {
                DockToGarageSkid(false);
                SetAutoPilot(false);
            }
        }

        #endregion declenchements

        #region read embranchement vecules tours

        public bool CanLeaveDock()
        {
            return !IsDocked() && false;
        }

        #endregion read embranchement vecules tours

        /// <summary>
        /// Sets the field directly, with none of the side effects of WinFinalization or the
        /// countdown.
        /// </summary>
        public void Init_RawPowerState(RawPowerState _powerState)
        {
            rawPowerState = _powerState;
        }

        /// <summary>
        /// Returns true for an empty module list, because no module fails the check.
        /// </summary>
        public bool AreAllModulesBuildOrdered()
        {
            foreach (SkidModule someModule in skidModules)
            {
                if (!someModule.buildOrdered)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Only a locked axis is unlocked. If it is damaged while the guide's HULL is above 50,
        /// Endommager(10f, true) is applied before the axis is put to use. With HULL at 50 or
        /// below, that step is skipped. Models are refreshed on every call, even when the axis was
        /// already unlocked.
        /// </summary>
        public void UnlockMainAxis()
        {
            if (mainAxisLocked)
            {
                mainAxisLocked = false;
                if (mainAxis.damaged && linkedLGuide.HULL > 50)
                {
                    Endommager(10f, true);
                }
                UseModule(mainAxis, true);
            }
            SkidModelManager.UpdateAllModels();
        }

        /// <summary>
        /// Only value 3 acts, the same value for which Init starts a fresh game with raw power
        /// received. It materialises the ship directly in Carthage, then calls
        /// TpFromLeveableOption(1, true, true).
        /// </summary>
        public void DirectVirtFromExtrasOption(int _value = 0)
        {
            if (_value == 3)
            {
                StartMaterialisation(true, null, default);
                TpFromLeveableOption(1, true, true);
            }
        }

        /// <summary>
        /// Does nothing in a transition or while docked. Otherwise it checks a nearby hub sea
        /// first, then a world sea, then a tower descent, and starts the first transition that
        /// applies. So a hub in range always wins over a world.
        /// </summary>
        public bool TryAlignCurrent()
        {
            if (!linkedLGuide.IsInTransition() && !IsDocked())
            {
                if (linkedLGuide.HasHubOrWorldInRange() && linkedLGuide.GetClosestHubSea(true) != null)
                {
                    DoSkidTransition(LgTransitions.skidReachingHub);
                    return true;
                }
                if (linkedLGuide.HasHubOrWorldInRange() && linkedLGuide.GetClosestWorldSea(true, true) != null)
                {
                    DoSkidTransition(LgTransitions.skidReachingWorld);
                    return true;
                }
                if (CanFlyDownToTower())
                {
                    DoSkidTransition(LgTransitions.skidReachingTower);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns on the first boosted module. It returns false for an empty list.
        /// </summary>
        public bool IsThereBoostedModules()
        {
            foreach (SkidModule someModule in skidModules)
            {
                if (someModule.boosted)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Sets the static instance before anything else. The raw power state is chosen only for a
        /// fresh game (currentGameLoadedFromAnySave == -1). For any other value it is left as it
        /// is.
        /// </summary>
        public override void Init()
        {
            //func instances
            instance = this;

            //teleport profile
            quickTeleport.Setup();

            //rawpower loadup state
            if (VarG.currentGameLoadedFromAnySave == -1)
            {
                if (LevelableOption.GetOp(GameOptionName.sector5ExtrasOnStartup).currentValue == 3)
                {
                    Init_RawPowerState(RawPowerState.PowerReceived);
                }
                else
                {
                    Init_RawPowerState(RawPowerState.NotPowered);
                }
            }

            // set up vehicle battery stock and seavehicle stock
            bipolarCoordinates = new Vector2Int(UnityEngine.Random.Range(801, 999), UnityEngine.Random.Range(700, 999));
            // The countdown is created only when missing, so an existing one is kept across Init
            // calls.
            if (T_countdown == null)
            {
                T_countdown = new(0);
            }

            //bonus - skid modules transllated names config
            foreach (SkidModule someModule in skidModules)
            {
                someModule.LoadTranslation();
            }

            // randomize puzzle clues
            List<SkModule> orderA = new() { SkModule.mainAxis, SkModule.stabilizers, SkModule.shields, SkModule.propulsors };
            List<SkModule> orderB = new() { SkModule.retroBrakes, SkModule.torpedos, SkModule.clamps };
            List<SkModule> orderC = new() { SkModule.digitalKey, SkModule.sonar, SkModule.turboHelix };

            orderA.Shuffle();
            orderB.Shuffle();
            orderC.Shuffle();

            randomCommandsOrder1 = "";
            randomCommandsOrder2 = "";
            randomCommandsOrder3 = "";

            // For clues a, b, c, d this gives "a,b,\nc,d". There is a comma after each clue but
            // the last, and a line break after the second, once _count reaches 2.
            int _count = 0;
            foreach (SkModule md in orderA)
            {
                randomCommandsOrder1 += GetModuleByEnm(md).bookClue;
                if (_count < orderA.Count - 1)
                {
                    randomCommandsOrder1 += ",";
                }
                _count += 1;
                if (_count == 2)
                {
                    randomCommandsOrder1 += "\n";
                }
            }
            // Groups B and C put each clue on its own line, with a trailing line break after the
            // last one.
            foreach (SkModule md in orderB)
            {
                randomCommandsOrder2 += GetModuleByEnm(md).bookClue + "\n";
            }
            foreach (SkModule md in orderC)
            {
                randomCommandsOrder3 += GetModuleByEnm(md).bookClue + "\n";
            }

            GenerateBuildInfo(nom, VirtualBuildWindow.skidAssembler, 2, false);

            //dinamic energy consumption
            energyProfile = new EnergieNeeder(DepensesEnergetiques.skidbladnir, 0, translatedName);
            energyAllocation = DepensesEnergetiques.skidbladnir.maintien;

            // randomized commands
            StringValue.GetAndSet("skid_commandsOrder1", randomCommandsOrder1);
            StringValue.GetAndSet("skid_commandsOrder2", randomCommandsOrder2);
            StringValue.GetAndSet("skid_commandsOrder3", randomCommandsOrder3);

            // building codes
            StringValue.GetAndSet("skid_splitBuildCode_part1", splitBuildCode_part1);
            StringValue.GetAndSet("skid_splitBuildCode_part2", splitBuildCode_part2);
            StringValue.GetAndSet("skid_bpcCoordinates", bipolarCoordinates.x + "." + bipolarCoordinates.y);

            // enforce command order
            skidModulesOrder = orderA.Concat(orderB).Concat(orderC).ToArray();

            dockedType = SeaVehicleDockType.none;
        }

        /// <summary>
        /// Only ever turns autopilot off, when it is on and no longer allowed. It never turns it
        /// back on.
        /// </summary>
        public void CheckAutoPilot()
        {
            if (!CanAutoPilot() && autopilot)
            {
                SetAutoPilot(false);
            }
        }

        /// <summary>
        /// Ignores a ship that is not materialised. Entering the zone it is already in does
        /// nothing, so the recon display and sonar refresh once per zone change. inReconZoneFound
        /// is not reset here.
        /// </summary>
        public void EnterRecon(VmapReconZone _zone)
        {
            if (!IsMater())
            {
                return;
            }

            if (inReconZone != _zone)
            {
                SkidbladnirVmap.instance.DisplayRecon(true);
                inReconZone = _zone;
                ProgramsF.GetA_SC<PrgSkidControl>().graph.UpdateSonarStatus(false);
            }
        }

        /// <summary>
        /// Docks all four navskids back to the ship and turns the torpedos off, then runs the base
        /// exit logic last.
        /// </summary>
        public override void OnExitBattle()
        {
            ProgramsF.GetA_SC<PrgSkidControl>().OnEnterExitBattle();

            VarG.navskidP.DockToSkid(false, false);
            VarG.navskidR.DockToSkid(false, false);
            VarG.navskidY.DockToSkid(false, false);
            VarG.navskidS.DockToSkid(false, false);

            UseModule(torpedos, false);

            base.OnExitBattle();
        }

        /// <summary>
        /// A null argument leaves any zone. A specific zone clears the state only if it is the
        /// current one, so leaving an older zone cannot clear a newer one. The map display is
        /// touched only when materialised, but the zone state is always cleared.
        /// </summary>
        public void OnExitRecon(VmapReconZone specificReconZone = null)
        {
            if (inReconZone == specificReconZone || specificReconZone == null)
            {
                global::DebugLogList.LogSkid("sissidelmas");
                if (IsMater())
                {
                    SkidbladnirVmap.instance.DisplayRecon(true);
                }
                inReconZone = null;
                inReconZoneFound = false;
                ProgramsF.GetA_SC<PrgSkidControl>().graph.UpdateSonarStatus(false);
            }
        }

        /// <summary>
        /// Devirtualises only if the ship is materialised and its guide is in the given territory.
        /// Otherwise the call is ignored.
        /// </summary>
        public void OnGuideDemater_SkidEnterWorldTransition(Territoire _t)
        {
            if (IsMater() && linkedLGuide.GetTerritoire() == _t)
            {
                Devirtualiser(DematerOriginType.MISSION_START);
            }
        }

        /// <summary>
        /// False while docked, at tower level, or in any of the eight listed transitions.
        /// </summary>
        public bool CanShowSectorMoves()
        {
            return !IsDocked() && !isAtTowerLevel && linkedLGuide.lgTransition != LgTransitions.skidDivingSea && linkedLGuide.lgTransition != LgTransitions.skidCompleteDive && linkedLGuide.lgTransition != LgTransitions.skidEmergeSea && linkedLGuide.lgTransition != LgTransitions.skidLeavingSea && linkedLGuide.lgTransition != LgTransitions.skidWaitInBetween && linkedLGuide.lgTransition != LgTransitions.skidEnteringPassage && linkedLGuide.lgTransition != LgTransitions.skidLeavingTower && linkedLGuide.lgTransition != LgTransitions.skidReachingTower;
        }

        public bool IsInConnectedReplika()
        {
            // The && chain stops before lastRegisteredSector is dereferenced when it is null.
            return VarG.skidbladnir.IsMater() && lastRegisteredSector != null && VarG.skidbladnir.lastRegisteredSector.superc.IsReplika() && VarG.skidbladnir.lastRegisteredSector.GetSuperc().IsShellConnected();
        }

        /// <summary>
        /// Lists index and module in order, for example "0/mainAxis  /  1/shields  /  ...", and
        /// shows it as one yellow message.
        /// </summary>
        public void DbgPrintCommandOrder()
        {
            string _order = "";
            int _i = 0;
            foreach (SkModule md in skidModulesOrder)
            {
                _order += _i.ToString() + "/" + md.ToString() + "  /  ";
                _i += 1;
            }
            MSG.AffMultiple(_order, OSTarget.SC, MSGcolor.yellow);
        }

        #region common

        #endregion

        public override void SetHull_Hp(int _hp, bool direct)
        {
            base.SetHull_Hp(_hp, direct);
        }

        /// <summary>
        /// Scans only the nested guides that are sea vehicles. A guide whose build is not a
        /// SeaVehicle is logged and skipped. Returns true at the first one without a driver, and
        /// false if none or no sea vehicles are found.
        /// </summary>
        public bool HasEmptyNavskid()
        {
            foreach (LyokoGuide tLyo in GetGuide().nestedLG)
            {
                if (tLyo.vehicleProfile.IsSeaV())
                {
                    SeaVehicle boat = tLyo.vehicleProfile.build as SeaVehicle;
                    if (boat == null)
                    {
                        MSG.AffCriticalInfo("sea vehicle (currentVehicleBuild) is null for its own lyokoguide named " + tLyo.nom);
                        continue;
                    }
                    if (!boat.IsThereDriver())
                    {
                        return true;
                    }
                }

            }
            return false;
        }

        /// <summary>
        /// Same scan as HasEmptyNavskid, but returns true at the first sea vehicle that has a
        /// driver.
        /// </summary>
        public bool HasMinOneOccupiedNavskid()
        {
            foreach (LyokoGuide tLyo in GetGuide().nestedLG)
            {
                if (tLyo.vehicleProfile.IsSeaV())
                {
                    SeaVehicle boat = tLyo.vehicleProfile.build as SeaVehicle;
                    if (boat == null)
                    {
                        MSG.AffCriticalInfo("sea vehicle (currentVehicleBuild) is null for its own lyokoguide named " + tLyo.nom);
                        continue;
                    }
                    if (boat.IsThereDriver())
                    {
                        return true;
                    }
                }

            }
            return false;
        }

        #region RAW POWER RECEIVE SPECIAL

        /// <summary>
        /// Stops the countdown and sets PowerReceived first, so the map object refresh and both
        /// program notices run after the state has changed. The finalize animation starts from
        /// frame 0, and its sound plays only if the VMap program is open.
        /// </summary>
        public void WinFinalization()
        {
            Debug.Log("WinFinalization Skidbladnir");
            T_countdown.Stop();
            rawPowerState = RawPowerState.PowerReceived;
            linkedLGuide.UpdateVmapObject(false);

            if (linkedLGuide.VmapObject)
            {
                linkedLGuide.VmapObject.GetComponent<Animator>().Play("skidbladnirVmap_Finalize", 0, 0f);

                if (ProgramsF.GetA_SC<PrgVMap>().IsOpen(false))
                {
                    ProgramsF.GetA_SC<PrgVMap>().PlayOneShot(BanqueSonore.instance.data.skidFinalizeVmapFX);
                }
            }
            
            ProgramsF.GetA_SC<PrgSkidDockingField>().OnWinFinalizeTimer();
            ProgramsF.GetA_SC<PrgSkidControl>().OnReceiveCombinedRawPower();
        }
        #endregion RAW POWER RECEIVE SPECIAL
    }
}
