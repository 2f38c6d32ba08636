/*
 * Holds the Skidbladnir's module set and the step that finishes each of its movement transitions.
 * The constructor gathers the module fields into skidModules, which SetModuleDamageRange,
 * AutoDamageModuleCheck and GetModulesAverageLife all walk. SetModuleDamageRange gives each module
 * a sea-shield threshold in random order, and AutoDamageModuleCheck later damages any undamaged
 * module whose threshold the guide's SEA_SHIELD has fallen to. CompleteSkidTransition applies the
 * effects of the guide's current lgTransition. It then chains into the next transition through
 * DoSkidTransition, hands off to a coroutine while the state stays skidWaitInBetween, or falls
 * through to a shared tail that resets state and notifies the skid control program.
 */
namespace IFSCL.Skid
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using IFSCL.Programs;
    using IFSCL.Save;
    using IFSCL.UI;
    using IFSCL.VirtualWorld;
    using Pathfinding;
    using TMPro;
    using UnityEngine;
    using UnityEngine.Events;
    using UnityEngine.EventSystems;
    using Object = UnityEngine.Object;

    public partial class Skidbladnir : SeaVehicle
    {
        public SkidModule shields   = new SkidModule(SkModule.shields, "shs", "VII");
        public SkidSonar  sonar = new SkidSonar(SkModule.sonar, "snr", "160");

        public SkidModule stabilizers = new SkidModule(SkModule.stabilizers, "stb", "III");
        public SkidModule torpedos    = new SkidModule(SkModule.torpedos, "trp", "61");

        public SkidModule clamps   = new SkidModule(SkModule.clamps, "clp", "244");
        public SkidModule digitalKey = new SkidModule(SkModule.digitalKey, "dgk", "203");

        public SkidTurbohelix turboHelix = new SkidTurbohelix(SkModule.turboHelix, "tbx", "560");
        public SkidModule    retroBrakes = new SkidModule(SkModule.retroBrakes, "rtb", "161");

        public SkidModule      mainAxis   = new SkidModule(SkModule.mainAxis, "axs", "I");
        public SkidPropulsors propulsors = new SkidPropulsors(SkModule.propulsors, "prp", "IX");

        /// <summary>
        /// Starts empty and is replaced by the constructor with the ten module fields above. Every
        /// loop over modules in this class goes through this array, so a module left out of it is
        /// never auto-damaged or counted in the average life.
        /// </summary>
        public SkidModule[] skidModules             = new SkidModule[0];
        public string       randomCommandsOrder1    = "";
        public string       randomCommandsOrder2    = "";
        public string       randomCommandsOrder3    = "";
        public string       splitBuildCode_part1    = "";
        public string       splitBuildCode_part2    = "";
        public bool         mainAxisLocked          = true;
        public bool         armsLocked              = true;
        public Vector3      latestTargetPos         = Vector3.zero;
        public Vector3      capRotationTarget       = new Vector3(0f, 0f, 0f);
        public float        divider                 = 3f;
        public float        capRotationChange_threshold = 0.005f;
        public SkidTeleportProfile quickTeleport = new SkidTeleportProfile();

        [SerializeField]
        private float dockingFieldLife = 450f;

        public float tiltMultiplier = 0.01F;
        public string lastSectorWhileDestroying = "";

        /// <summary>
        /// Spreads damage thresholds across the modules so that a falling sea shield breaks them
        /// one at a time, in an order that differs per shuffle.
        /// </summary>
        public void SetModuleDamageRange()
        {
            // The divisor is the full module count, shields included, even though shields are
            // excluded from the shuffled list below. This assumes skidModules is non-empty,
            // because integer division by zero throws.
            int nbr = skidModules.Length;
            List<SkModule> enumas = new List<SkModule>();
            foreach (SkModule s in Enum.GetValues(typeof(SkModule)))
            {
                // none is not a real module, and shields get a fixed threshold of 0 at the end, so
                // both are kept out of the shuffle.
                if (s != SkModule.none && s != SkModule.shields)
                {
                    enumas.Add(s);
                }
            }
            enumas.Shuffle();
            string results = "";
            foreach (SkModule s in enumas)
            {
                results = results + s.ToString() + " > ";
            }

            // The joined order is only logged; the loop below walks the same shuffled list.
            DebugLogList.LogSkid("shuffle modules damage range : " + results);
            int damageRange = 1;
            foreach (SkModule s in enumas)
            {
                // 80 / nbr is integer division. With the ten modules set by the constructor it
                // gives 8, so the first shuffled module gets 1*8+10 = 18, the second 26, the third
                // 34, and so on. Later positions get higher thresholds and break earlier as the
                // shield falls.
                GetModuleByEnm(s).SetDamagedAtRange(damageRange * (80 / nbr) + 10);
                damageRange++;
            }

            // A threshold of 0 means shields are damaged only once SEA_SHIELD reaches 0 or below.
            shields.SetDamagedAtRange(0);
        }
        public Skidbladnir()
        {
            // The order here is the order in which AutoDamageModuleCheck damages modules that
            // cross their thresholds in the same check.
            skidModules = new[]
            {
                mainAxis, stabilizers, shields, propulsors, retroBrakes,
                torpedos, clamps, digitalKey, sonar,
                turboHelix
            };
            dockedType = SeaVehicleDockType.none;
            // In the editor, bypassTunnel is turned on.
            if (Application.isEditor)
                bypassTunnel = true;
        }

        /// <summary>
        /// Compares the guide's current SEA_SHIELD against every module's threshold. For example,
        /// with SEA_SHIELD at 25, every module with damagedAtRange of 25 or more that is not yet
        /// damaged gets DoDamage, and modules at 18 are spared.
        /// </summary>
        public void AutoDamageModuleCheck()
        {
            // Nothing is damaged while the vehicle is not materialized or while the repair
            // coroutine is running, so repairs are not undone mid-way.
            if (!IsMater())
                return;
            if (RepairModulesCC_running)
                return;

            foreach (SkidModule module in skidModules)
            {
                if (GetGuide().SEA_SHIELD <= module.damagedAtRange && !module.damaged)
                {
                    DebugLogList.LogSkid("seaShield = " + GetGuide().SEA_SHIELD + " is lower or equal to damageRange of module: " + module + " (range=" + module.damagedAtRange + ") so we damage the module");
                    module.DoDamage();
                }
            }
        }

        /// <summary>
        /// Devirtualises the skid with a KILL origin, but only when it is materialized and its
        /// guide is in the sector that was just destroyed; other sectors' destructions are ignored.
        /// </summary>
        public void OnCoreSectorDestructionCompleted(Territoire _t)
        {
            if (!IsMater())
                return;
            if (linkedLGuide.GetTerritoire() != _t)
                return;
            Devirtualiser(DematerOriginType.KILL);
        }

        /// <summary>
        /// After the base class records the new driver, both the control and transition program
        /// graphs refresh their driver displays.
        /// </summary>
        public override void SetSeaDriver(LyokoGuerrier _newLG)
        {
            base.SetSeaDriver(_newLG);
            ProgramsF.GetA_SC<PrgSkidControl>().graph.OnDriversUpdate();
            ProgramsF.GetA_SC<PrgSkidTrans>().graph.OnDriversUpdate();
        }

        /// <summary>
        /// Puts the vehicle into the ReadyToReceivePower state and tells the docking field program
        /// before the models refresh and the countdown starts, so both already see the new state.
        /// </summary>
        public void StartFinalizeTimer()
        {
            rawPowerState = RawPowerState.ReadyToReceivePower;
            ProgramsF.GetA_SC<PrgSkidDockingField>().OnStartFinalizeTimer();
            rawPowerState = RawPowerState.ReadyToReceivePower;
            SkidModelManager.UpdateAllModels();
            T_countdown.Start();
        }

        /// <summary>
        /// Repairs stop as soon as a drain begins; StopRepairs below does the same through the same
        /// call.
        /// </summary>
        public void OnDrainStarted()
        {
            StopRepairAllModules();
        }

        public void OnSkidEntersWorld()
        {
        }

        /// <summary>
        /// Passes straight through to quickTeleport; this class adds no logic of its own.
        /// </summary>
        public void TpFromLeveableOption(int _value, bool excludeUndiscoveredReplikas = false, bool _andLocate = false)
        {
            quickTeleport.FromLeveableOption(_value, excludeUndiscoveredReplikas, _andLocate);
        }

        /// <summary>
        /// Adds every module's lifePercentage onto the starting total and divides by the module
        /// count.
        /// </summary>
        public float GetModulesAverageLife()
        {
            int nbr = skidModules.Length;
            float totalLife = 1359f;
            foreach (SkidModule module in skidModules)
            {
                totalLife = totalLife + module.lifePercentage;
            }

            return totalLife / nbr;
        }

        public void StopRepairs()
        {
            StopRepairAllModules();
        }

        /// <summary>
        /// Applies the end effects of linkedLGuide.lgTransition. Cases that end in return skip the
        /// shared tail after the switch. Cases that break, including most error branches, which set
        /// the transition to none, run the tail.
        /// </summary>
        public void CompleteSkidTransition()
        {
            DebugLogList.LogSkid("CompleteTransition " + linkedLGuide.lgTransition);
            // Speed is zeroed first so the skid does not keep moving through whatever this
            // transition sets up.
            if (propulsors.inUse)
                propulsors.SetCurrentSpeed(0f);

            // Read once, before the switch, because several cases below change the transition or
            // the view; it decides whether follow-up steps run through a locate coroutine.
            bool andLocate = linkedLGuide.IsSelected();

            switch (linkedLGuide.lgTransition)
            {
                case LgTransitions.skidLeavingGarage:
                    linkedLGuide.carthageProfile.SetPos(CarthagePos.domeVoid);
                    break;
                case LgTransitions.skidEnteringGarage:
                    linkedLGuide.carthageProfile.SetPos(CarthagePos.garageSkid);
                    // If the garage is not built, the skid is sent straight back out with
                    // skidLeavingGarage, and return skips the tail.
                    if (VarG.garageSkid.GetStatus() != VirtualBuildStatus.created)
                    {
                        DoSkidTransition(LgTransitions.skidLeavingGarage);
                        return;
                    }
                    break;
                case LgTransitions.skidGoingToTunnel:
                    // HasTunnelProximity is queried twice; a null result means no tunnel is near,
                    // so the transition is dropped and the skid is left in place.
                    if (linkedLGuide.carthageProfile.HasTunnelProximity() == null)
                    {
                        Debug.LogError("cannot find tunnel for skid");
                        linkedLGuide.lgTransition = LgTransitions.none;
                        break;
                    }
                    linkedLGuide.carthageProfile.insideTunnel = linkedLGuide.carthageProfile.HasTunnelProximity();
                    linkedLGuide.transform.LookAt(linkedLGuide.carthageProfile.insideTunnel.exitEnd);

                    break;
                case LgTransitions.skidEnteringPassage:
                    // Core passages are only handled for carthage or replika_carthage core
                    // sectors; any other sector logs an error and abandons the transition.
                    if (linkedLGuide.GetSuperc().GetCoreSector() != VarG.carthage && linkedLGuide.GetSuperc().GetCoreSector() != VarG.replika_carthage)
                    {
                        Debug.LogError("enteringCorePassage on a replika that isn't carthage type");
                        linkedLGuide.lgTransition = LgTransitions.none;
                        break;
                    }
                    ProgramsF.GetA_SC<PrgSkidControl>().graph.PlayTransParticles();

                    linkedLGuide.GetTerritoire().corePassage.Hide();
                    // The tunnel is found from the current sector before the teleport, because the
                    // teleport moves the guide out of that sector.
                    tunnelTarget = CarthageTunnelElement.GetTunnelFromSector(linkedLGuide.GetTerritoire());
                    ClearCentrage_ForFutureLoc();
                    linkedLGuide.DirectTeleportCarthageTunnel(linkedLGuide.GetSuperc().GetCoreSector(), tunnelTarget, false);
                    linkedLGuide.VmapObject.GetComponent<SkidbladnirVmap>().DoHighlightOff(false, 2F);
                    linkedLGuide.transform.LookAt(tunnelTarget.exit);
                    
                    // Setting skidWaitInBetween here keeps the shared tail from resetting the
                    // transition to none while the follow-up skidGoingToGarageOnEnter is pending.
                    linkedLGuide.lgTransition = LgTransitions.skidWaitInBetween;

                    // When the guide is selected, the coroutine handles the next step; its second
                    // argument is true only when the current territory is not of carthage type.
                    // Otherwise the next transition starts at once.
                    if (andLocate)
                        locRoutineCC = StartCoroutine(LocOnComplete(LgTransitions.skidGoingToGarageOnEnter, linkedLGuide.GetTerritoire().tType != TerritoireType.carthage));
                    else
                        DoSkidTransition(LgTransitions.skidGoingToGarageOnEnter);

                    break;
                case LgTransitions.skidLeavingPassage:
                    linkedLGuide.carthageProfile.insideTunnel = null;
                    linkedLGuide.VmapObject.GetComponent<SkidbladnirVmap>().DoHighlightOff(false, 2F);
                    linkedLGuide.GetTerritoire().corePassage.Hide();
                    break;
                case LgTransitions.skidReachingWorld:
                    if (linkedLGuide.GetClosestWorldSea(false, true) == null)
                    {
                        Debug.LogError("cannot find closest World for skid");
                        linkedLGuide.lgTransition = LgTransitions.none;
                        break;
                    }
                    // A world whose cryptocode is already cracked ends the crypto smash directly;
                    // otherwise the digitalKey module is used to crack it.
                    if (linkedLGuide.GetClosestWorldSea(false, true).cryptocodeCracked)
                        linkedLGuide.GetClosestWorldSea(false, true).OnSkidbladnir_EndsCryptoSmash(true);
                    else
                        UseModule(digitalKey, true);
                    linkedLGuide.transform.LookAt(linkedLGuide.GetClosestWorldSea(false, true).GetTransform_EnterTarget());

                    // Only this flag is set; actually entering happens in the skidEnteringWorld
                    // case.
                    readyToEnterWorld = true;
                    break;
                case LgTransitions.skidEnteringWorld:
                    {
                        Supercalculateur scClosest = linkedLGuide.GetClosestWorldSea(true, true);
                        if (scClosest == null)
                        {
                            Debug.LogError("no supercomputer recognized as close to skid while trying to enter");
                            linkedLGuide.lgTransition = LgTransitions.none;
                            // Unlike the other error branches, this one returns, so the shared
                            // tail is skipped.
                            return;
                        }
                        scClosest.OnSkidbladnir_EndsEntering();
                        // The vehicle's map object is hidden and the transition held at
                        // skidWaitInBetween, so TheRelocation2 decides what follows; its argument
                        // mirrors andLocate.
                        linkedLGuide.VmapObject.SetActive(false);

                        linkedLGuide.lgTransition = LgTransitions.skidWaitInBetween;
                        ClearCentrage_ForFutureLoc();
                        if (andLocate)
                            entrerCC = StartCoroutine(TheRelocation2(true));
                        else
                            entrerCC = StartCoroutine(TheRelocation2(false));
                        break;
                    }
                case LgTransitions.skidReachingTower:

                    isAtTowerLevel = true;
                    break;
                case LgTransitions.skidGoingToPassage:
                    // Without a nearby core passage the transition is dropped; otherwise the
                    // passage is shown and the skid turned to face its entrance.
                    if (!linkedLGuide.carthageProfile.HasCorePassageProximity())
                    {
                        Debug.LogError("cannot find close core passage for skid");
                        linkedLGuide.lgTransition = LgTransitions.none;
                        break;
                    }
                    linkedLGuide.GetTerritoire().corePassage.Display();
                    linkedLGuide.transform.LookAt(linkedLGuide.GetTerritoire().corePassage.enterTarget);

                    break;
                // Both readiness flags are cleared so a rebalanced skid cannot enter a hub or
                // world until it reaches one again.
                case LgTransitions.skidRebalance:
                    readyToEnterHub = false;
                    readyToEnterWorld = false;
                    break;
                case LgTransitions.skidCompleteDive:
                    Fx_Vmap.Create(FxType.chuteNoColumn, linkedLGuide.transform.position, linkedLGuide.GetTerritoire(), linkedLGuide.gameObject.layer, null);
                    linkedLGuide.VmapObject.SetActive(false);
                    linkedLGuide.lgTransition = LgTransitions.skidWaitInBetween;
                    ClearCentrage_ForFutureLoc();
                    // Locating after the dive happens when the guide is selected, or when the
                    // supercomputer is not scLyoko and the skidForceLoc_OnExitRK setting is on.
                    // Either way LocOnComplete runs and leads to skidLeavingWorld.
                    if (andLocate || (linkedLGuide.GetSuperc() != VarG.scLyoko && SavedSettingsOptions.skidForceLoc_OnExitRK.ToBool()))
                        sortirCC = StartCoroutine(LocOnComplete(LgTransitions.skidLeavingWorld, true));
                    else
                        sortirCC = StartCoroutine(LocOnComplete(LgTransitions.skidLeavingWorld, false));
                    break;
                case LgTransitions.skidReachingHub:
                    readyToEnterHub = true;
                    break;
                case LgTransitions.skidEnteringTunnel:
                    // Moves the skid from inside the tunnel to the surface of the tunnel's related
                    // sector, at the core passage exit origin. tunnelTarget is cleared because the
                    // tunnel has been left.
                    ProgramsF.GetA_SC<PrgSkidControl>().graph.PlayTransParticles();
                    ClearCentrage_ForFutureLoc();
                    linkedLGuide.DirectTeleportSurface(linkedLGuide.carthageProfile.insideTunnel.relatedSector, linkedLGuide.carthageProfile.insideTunnel.relatedSector.corePassage.GetTransform_ExitOrigin().position, false);
                    tunnelTarget = null;
                    linkedLGuide.GetTerritoire().corePassage.Display();
                    linkedLGuide.transform.LookAt(linkedLGuide.GetTerritoire().corePassage.GetTransform_ExitTarget());
                    linkedLGuide.lgTransition = LgTransitions.skidWaitInBetween;
                    linkedLGuide.VmapObject.SetActive(false);
                    if (andLocate)
                        locRoutineCC = StartCoroutine(LocOnComplete(LgTransitions.skidLeavingPassage, linkedLGuide.GetTerritoire().tType != TerritoireType.surface));
                    else
                        DoSkidTransition(LgTransitions.skidLeavingPassage);
                    // Returns before the tail, so the skidWaitInBetween set above stays in place
                    // even if skidLeavingPassage was started directly.
                    return;
                // Leaving a hub or a world both chain into skidRebalance, which clears the
                // readiness flags.
                case LgTransitions.skidLeavingHub:
                    linkedLGuide.VmapObject.GetComponent<SkidbladnirVmap>().DoHighlightOff(false, 2F);
                    SkidbladnirVmap.instance.modelManager.SetDirect(false);
                    UseModule(retroBrakes, false);
                    readyToEnterHub = false;
                    DoSkidTransition(LgTransitions.skidRebalance);
                    return;
                case LgTransitions.skidLeavingWorld:
                    linkedLGuide.VmapObject.GetComponent<SkidbladnirVmap>().DoHighlightOff(false, 2F);
                    linkedLGuide.GetClosestWorldSea(true, false).OnSkidbladnir_EndsExiting();
                    readyToEnterWorld = false;
                    DoSkidTransition(LgTransitions.skidRebalance);
                    return;
                // Diving and emerging have no effects of their own; each chains into its follow-up
                // transition.
                case LgTransitions.skidDivingSea:
                    DoSkidTransition(LgTransitions.skidCompleteDive);
                    return;
                case LgTransitions.skidEmergeSea:
                    DoSkidTransition(LgTransitions.skidLeavingSea);
                    return;
                case LgTransitions.skidEnteringHub:
                    // GetClosestHubSea(true) is queried on each use. When a hub is found, the dive
                    // animation and sea-map route start, and EntrerHubContinuity takes over while
                    // the state stays skidWaitInBetween.
                    if (linkedLGuide.GetClosestHubSea(true) != null)
                    {
                        linkedLGuide.VmapObject.SetActive(false);
                        linkedLGuide.GetClosestHubSea(true).AnimerPlongeonFX();
                        ProgramsF.GetA_SC<PrgSeaMap>().OnSkidTakingRoute(linkedLGuide.GetClosestHubSea(true));
                        DebugLogList.LogSkid("SET TRANSITION WAITINBETWEEN");
                        linkedLGuide.lgTransition = LgTransitions.skidWaitInBetween;
                        entrerHubCC = StartCoroutine(EntrerHubContinuity());
                        return;
                    }
                    else
                    {
                        UnityEngine.Debug.LogError("cannot find closest HUB for skid");
                        linkedLGuide.lgTransition = LgTransitions.none;
                    }
                    break;
            }
            // Shared tail for every case that breaks: UseModule is called with false for the
            // movement modules, the map object is refreshed, and the transition is reset.
            UseModule(propulsors, false);
            UseModule(stabilizers, false);
            UseModule(propulsors, false);
            UseModule(retroBrakes, false);
            UseModule(mainAxis, false);
            // A failing map-object update is only logged, so the reset, lock update and
            // notifications below still run.
            try
            {
                linkedLGuide.UpdateVmapObject(false);
            }
            catch (Exception ex)
            {
                UnityEngine.Debug.LogError("error updating vmapObject of skid " + ex);
            }

            // Any transition still pending in a coroutine keeps skidWaitInBetween; all others end
            // at none.
            if (linkedLGuide.lgTransition != LgTransitions.skidWaitInBetween)
            {
                DebugLogList.LogSkid("SET TRANSITION NONE");
                linkedLGuide.lgTransition = LgTransitions.none;
            }

            // The locks are recomputed after the transition is final, then the control program is
            // told and the autopilot is called with the settled state.
            UpdateArmsAndAxis_LockStatus();

            ProgramsF.GetA_SC<PrgSkidControl>().OnSkidTransitionCompleted();
            CallAutoPilotAI();
        }

    }
}
