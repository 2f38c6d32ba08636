/*
 * Moves the Skidbladnir through its virtual-world states. The transition handlers read
 * linkedLGuide.lgTransition and either pass control to the next DoSkidTransition or a coroutine
 * and return, or break into a shared tail that sets module activity, refreshes the vmap and calls
 * the autopilot AI. Module helpers walk skidModules to save, reset, check or raise warnings.
 * CreateSave builds shuffled module orders and stores them as string values. Sector registration,
 * the per-tick VehicleSafeInvoke and the coroutine starters keep replika objectives, refill
 * routines and Navskids in step with where the ship is and how it is docked.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using IFSCL.Programs;
using IFSCL.AbstractWorld;
using IFSCL.Save;
using System.Linq;
using System;
using UnityEngine.SceneManagement;
using TMPro;
using System.Collections.Generic;
using UnityEngine.Serialization;
using System.Runtime.CompilerServices;
using Object = UnityEngine.Object;
using IFSCL.RealWorld;

namespace IFSCL.Skid
{
    public partial class Skidbladnir : SeaVehicle
    {
        // ---- from Skidbladnir.DematerAndDeparture.cs ----
        #endregion

        #region GENERAL
        /// <summary>
        /// Lance la transition de sortie si le Skidbladnir est libre et sur un territoire adapté.
        /// </summary>
        /// <returns></returns>
        public bool TryStartExitTransition()
        {
            //s'il est libre
            if (!linkedLGuide.IsInTransition() && !IsLocked() && !linkedLGuide.HasWalkablePathUnderneath(false))
            {
                // The exit transition starts only in a supercalculateur or carthage territory, and
                // only when the guide is not in a transition, the ship is not locked and no
                // walkable path lies beneath it.
                if (linkedLGuide.GetTerritoire().tType == TerritoireType.supercalculateur ||
                    linkedLGuide.GetTerritoire().tType == TerritoireType.carthage)
                {
                    DoSkidTransition(LgTransitions.skidExitingWorld);
                    return true;
                }
            }

            return true;
        }

        /// <summary>
        /// Return if the skid is close enough to the garage to be able to call it.
        /// </summary>
        public bool CheckGarageCall(bool onlyIfDocked)
        {
            /// Sert à pouvoir appeler le skid quand il est dans une tour.
            if (VarG.garageSkid.GetStatus() != VirtualBuildStatus.built ||
                GetStatus() != VirtualBuildStatus.builtAndIdle)
                return true;

            /// s'ajoute à la condition juste au dessus
            if (onlyIfDocked == true && !IsFullyDocked())
                return true;

            // This is the only path that returns false: onlyIfDocked is false and the carthage
            // position is anything other than domeElevatorRoom.
            if (onlyIfDocked == false && linkedLGuide.carthageProfile.cPos != CarthagePos.domeElevatorRoom)
                return false;

            return true;
        }

        void RecenterAfterCycle()
        {
            RecenterInSector();
        }

        /////////////////////////////////

        /// <summary>
        /// Utilisé par les Navskid pour ouvrir un menu. Le remote.
        /// </summary>
        public void SendNavskid(string _nom)
        {
            // Stops during a restart, when there is no linked guide, or when IsMater() is true for
            // the named Navskid. FindByNom and GetByNom are both looked up with the same name.
            if (RAZ.restarting || linkedLGuide == null || Navskid.FindByNom(_nom, true).IsMater()) return;

            if (Navskid.GetByNom(_nom, true).AskForEnergyAndSEND(false)) {
                // The Navskid is created at the instance guide's local position in
                // lastRegisteredSector, and only after its own energy request succeeds.
                LyokoGuide.Create(_nom, CRDManager.C(lastRegisteredSector, instance.linkedLGuide.transform.localPosition, false));
            }
        }

        /// <summary>
        /// Save all modules to reflect them on the next save.
        /// </summary>
        public void SaveModulesData()
        {
            // Every module saves its state before SaveSubmits runs, so the submit snapshot comes
            // after all module saves.
            foreach (SkidModule skidModule in skidModules) skidModule.SaveState();
            
            SaveSubmits();
        }

        public bool IsTowerAccessBlocked()
        {
            // True as soon as any one blocker holds: tower level, a running transition, no
            // accessible tower in the tower profile, or skidClamp docking.
            return (isAtTowerLevel || linkedLGuide.IsInTransition() || !linkedLGuide.towerProfile.HasAccessibleTower()
                || dockedType == SeaVehicleDockType.skidClamp);
        }

        IEnumerator DevirtualiseRoutine(bool andRelocate)
        {
            // Recentres first, then marks the ship unbuilt and unpowered, then devirtualises the
            // guide with KILL origin. With andRelocate the coroutine yields on Devirtualiser's
            // result and finishes when that does. Without it, Devirtualiser is called and the
            // routine ends at once.
            SnapToCenterOfSector(0);

            /////

            SetStatus(VirtualBuildStatus.unbuilt);
            SetRawPowerState(RawPowerState.NotPowered);

            rawPowerState = RawPowerState.NotPowered;

            /////

            if (!andRelocate)

                linkedLGuide.Devirtualiser(OriginType: DematerOriginType.KILL, TypeDevirt: PreLw_DevirtType.classic);

            else

                yield return linkedLGuide.Devirtualiser(OriginType: DematerOriginType.KILL, TypeDevirt: PreLw_DevirtType.classic);
        }

        IEnumerator SetNextSectorTargetRoutine(LgTransitions _t, bool outsideLyoko)
        {
            // Waits frame by frame until the guide reports it is initialized. The steps below then
            // run in that same frame.
            yield return new WaitUntil(() => linkedLGuide.IsInitialized());

            // Any autopilot sea move is stopped before the new sector target is set.
            StopAutoPilot_SeaMove();

            SetNextSectorTarget(_t, outsideLyoko);

            // Passing none keeps the guide's current transition. Any other value is written only
            // after the target has been set.
            if (_t != LgTransitions.none)
                linkedLGuide.lgTransition = _t;
        }

        void RecenterGuide()
        {
            RecenterInSector();
        }

        /// <summary>
        /// Appelé quand on clique sur OUI ou NON à l'AutoPilot des Replikas.
        /// Affiche un avertissement quand on est sur une replika !!!
        /// </summary>
        public void SetAutoPilotWithWarning(bool _onOff)
        {
            // On a replika, switching autopilot on while someone is found in the virtual world
            // opens a yes/no warning instead. The answer goes to OnPlayerSays, and the toggle is
            // not applied in this call.
            if (_onOff && lastRegisteredSector.superc.IsReplika() &&
                LyokoGuerrierUtils.IsThereInVirtualWorld(true, skidProg: true, lastRegisteredSector.GetMainSuperc(), false)) {
                PopupManager.DisplayWarningYesNo(TypePopup.warningYesNo, "crbTXT_end", OnPlayerSays, null, LocationProperty.FRONT);
                return;
            }
            // Every other request, including every off request, goes straight to the dynamic
            // toggle.
            DoActivationDesactivationAuto_DynamicWay(_onOff);
        }

        #region HUMBEROUS DOCKING FIELD
        /// <summary>
        /// Appelé quand le docking field encaisse des dégâts.
        /// Ouvre le prog du docking field s'il est fermé et que la connexion est établie.
        /// </summary>
        public void AddDockingFieldDamage(float _a)
        {
            // The docking field program is opened only when it is closed and the Lyoko connection
            // reports CONNECTED.
            if (!ProgramsF.GetA_SC<PrgSkidDockingField>().IsOpen() && ProgramsF.GetA_SC<PrgConnexionLyoko>().GetStatus() == Programs.ConnexionStatus.CONNECTED)
            {
                ProgramsF.GetA_SC<PrgSkidDockingField>().Execution();
            }

            /// loose life
            SetDockingField(Mathf.Clamp(dockingFieldLife + _a, 523, maxDockingFieldLife));

            // Before this step, life is set to dockingFieldLife + _a clamped to [523,
            // maxDockingFieldLife]; for example, 600 with _a = -100 gives 500, which becomes 523.
            // Amounts above 461 trigger the program's heavy-damage feedback, and all others
            // trigger the normal damage feedback.
            if (_a > 461)
            {
                ProgramsF.GetA_SC<PrgSkidDockingField>().OnHeavyDamage();
            }
            else
            {
                ProgramsF.GetA_SC<PrgSkidDockingField>().OnDamageReceived();
            }
        }

        #endregion

        /// <summary>
        /// Then save submits
        /// </summary>
        public void RefreshModulesData()
        {
            // Runs the same two steps as SaveModulesData: each module saves its state, then the
            // submits are saved.
            foreach (SkidModule skidModule in skidModules) skidModule.SaveState();
            
            SaveSubmits();
        }

        public void ResetAllModules()
        {
            // Every module's state is reset with ResetState(true).
            foreach (SkidModule skidModule in skidModules) skidModule.ResetState(true);
        }

        public void RunModulesCheckup()
        {
            // Starts at true, so an empty module list reports a passed checkup.
            bool checkupResult = true;

            foreach (SkidModule skidModule in skidModules)
            {
                // The loop stops at the first module whose DoCheckup returns true. Otherwise the
                // result is the last module's value; for example, results false, true, false
                // report true after two checkups.
                checkupResult = skidModule.DoCheckup();
                if (checkupResult) break;
            }

            ProgramsF.GetA_SC<PrgSkidControl>().ShowCheckupResult(checkupResult);
        }

        public void PrepareForPower()
        {
            // rawPowerState is set to ReadyToReceivePower both before and after the docking field
            // is notified, so it ends at that value whatever the callback sets.
            rawPowerState = RawPowerState.ReadyToReceivePower;
            ProgramsF.GetA_SC<PrgSkidDockingField>().OnReadyToReceivePower();
            rawPowerState = RawPowerState.ReadyToReceivePower;
            // Models are updated from the final power state, then the countdown timer is launched.
            SkidModelManager.UpdatePowerState();
            T_countdown.Launch();
        }

        void RefreshVMapIfShown()
        {
            // Logs whether the guide is selected. The vmap program refreshes only when the guide
            // is shown on the vmap.
            Debug.Log("" + linkedLGuide.IsSelected().ToString());

            if (linkedLGuide.IsShownOnVMap())
                ProgramsF.GetA_SC<PrgVMap>().Refresh();
        }

        // ---- from Skidbladnir.GarageAndStatus.cs ----
		public void OnUsedLGuideStart()
		{
			// Handles the guide's current transition. Cases that return have passed control to
			// DoSkidTransition or a coroutine. Cases that break fall through to the module and
			// autopilot tail after the switch.
			DebugLogList.LogSkid("StoryConstantList_DB" + linkedLGuide.lgTransition.ToString());
			// Propulsors in use are set back to their original speed and field of view before any
			// case runs.
			if (propulsors.inUse) { propulsors.ChangeToOriginalSpeedAndFov(761f); }
			// fullTransit is read once before the switch, so a case that changes lgTransition does
			// not change which branch it takes below.
			bool fullTransit = linkedLGuide.IsTransitionFull();
			switch (linkedLGuide.lgTransition)
			{
				case LgTransitions.skidReachingWorld:
					linkedLGuide.carthageProfile.SetPos(CarthagePos.reker);
					break;
				case LgTransitions.skidGoingToTower:
					linkedLGuide.carthageProfile.SetPos(CarthagePos.maze);
					// Goes on to podToPod and skips the tail unless the garage is inCreation.
					if (VarG.garageSkid.GetStatus() != VirtualBuildStatus.inCreation)
					{
						DoSkidTransition(LgTransitions.podToPod);
						return;
					}
					break;
				case LgTransitions.waitInSeaForHopper:
					// With no tunnel nearby, the transition falls back to surface and the tail
					// runs. Otherwise the found tunnel is stored in insideTunnel and the guide
					// faces its exitEnd.
					if (linkedLGuide.carthageProfile.HasTunnelProximity() == null)
					{
						Debug.LogError("Sequences/ShopSequence");
						linkedLGuide.lgTransition = LgTransitions.surface;
						break;
					}
					linkedLGuide.carthageProfile.insideTunnel = linkedLGuide.carthageProfile.HasTunnelProximity();
					linkedLGuide.transform.LookAt(linkedLGuide.carthageProfile.insideTunnel.exitEnd);

					break;
				case LgTransitions.skidEnteringGarage:
					// Entry needs the superc's main sector to be carthage or its core sector to be
					// replika_carthage. Otherwise an error is logged and the transition is reset
					// to none.
					if (linkedLGuide.GetSuperc().GetMainSector() != VarG.carthage
						&& linkedLGuide.GetSuperc().GetCoreSector() != VarG.replika_carthage)
					{
						Debug.LogError("\n");
						linkedLGuide.lgTransition = LgTransitions.none;
						break;
					}
					ProgramsF.GetA_SC<PrgSkidControl>().graph.HideControlPanelView();
					lastRegisteredSector.corePassage.Show();
					tunnelTarget = CarthageTunnelElement.GetTunnelFromSector(lastRegisteredSector);
					GoToTunnel();
					// The guide is teleported into the core sector's tunnel and turned toward its
					// exit. The transition becomes skidAUTO_SuperTunnelVSectorTunnel before the
					// branch below.
					linkedLGuide.DirectTeleportCarthageTunnel(linkedLGuide.GetSuperc().GetCoreSector(), tunnelTarget, true);
					linkedLGuide.VmapObject.GetComponent<SkidbladnirVmap>().DoHighlightOff(false, 938f);
					linkedLGuide.transform.LookAt(tunnelTarget.exit);
					linkedLGuide.lgTransition = LgTransitions.skidAUTO_SuperTunnelVSectorTunnel;

					// Either RelocateOnComplete starts in locRoutineCC or podContinueRock begins.
					// Both paths then break, so the shared tail also runs.
					if (fullTransit) { locRoutineCC = StartCoroutine(RelocateOnComplete(LgTransitions.skidEnteringGarage, linkedLGuide.GetTerritoire().tType != TerritoireType.surface)); }
					else { DoSkidTransition(LgTransitions.podContinueRock); }
					break;
				case LgTransitions.skidReachingTower:
					linkedLGuide.carthageProfile.insideTunnel = null;
					linkedLGuide.VmapObject.GetComponent<SkidbladnirVmap>().DoHighlightOff(false, 381f);
					linkedLGuide.GetTerritoire().corePassage.Hide();
					break;
				case LgTransitions.skidEnteringHub:
					// With no hub sea nearby, the transition falls back to surface.
					if (linkedLGuide.GetClosestHubSea(true, true) == null)
					{
						Debug.LogError("navskidP");
						linkedLGuide.lgTransition = LgTransitions.surface;
						break;
					}
					// If the closest world sea's cryptocode is cracked, its main TP is activated.
					// Otherwise the digitalKey module is activated.
					if (linkedLGuide.GetClosestWorldSea(true, true).cryptocodeCracked) { linkedLGuide.GetClosestWorldSea(false, true).ActivateMainTP(false); }
					else { ActivateModule(digitalKey, false); }
					linkedLGuide.transform.LookAt(linkedLGuide.GetClosestHubSea(true).GetTargetPositionUpon());
					readyToEnterWorld = false;
					break;
				case LgTransitions.skidEnteringTunnel:
					Supercalculateur dest = linkedLGuide.GetClosestHubSea(true, true);
					// With no hub sea, the method returns at once with the transition set to none,
					// and the tail is skipped.
					if (dest == null)
					{
						Debug.LogError("retrieveData");
						linkedLGuide.lgTransition = LgTransitions.none;
						return;
					}
					dest.ForceActivateRetrieveData();
					linkedLGuide.VmapObject.SetActive(false);
					linkedLGuide.lgTransition = LgTransitions.skidAUTO_EndWorld;
					EndWorld();
					// Both branches start EntrerContinuity(false) and keep the handle in entrerCC.
					if (fullTransit) { entrerCC = StartCoroutine(EntrerContinuity(false)); }
					else { entrerCC = StartCoroutine(EntrerContinuity(false)); }
					break;
				case LgTransitions.skidReachingHub:
					// IsTowerAccessBlocked and IsShipReadyForAction read isAtTowerLevel, so this
					// flag changes their answers.
					isAtTowerLevel = true;
					break;
				case LgTransitions.skidGoingToGarage:
					// With no core passage nearby, the transition resets to none. Otherwise the
					// passage is displayed and the guide faces its enterTarget.
					if (!linkedLGuide.carthageProfile.HasCorePassageProximity())
					{
						Debug.LogError("hawk-owl");
						linkedLGuide.lgTransition = LgTransitions.none;
					}
					else
					{
						linkedLGuide.GetTerritoire().corePassage.Display();
						linkedLGuide.transform.LookAt(lastRegisteredSector.corePassage.enterTarget);
					}
					break;
				case LgTransitions.skidCompleteDive:
					readyToEnterHub = true;
					readyToEnterWorld = true;
					break;
				case LgTransitions.skidEmergeSea:
					Fx_Vmap.Instantiate(FxType.SkidBoost, linkedLGuide.transform.position, lastRegisteredSector, linkedLGuide.gameObject.layer, null);
					linkedLGuide.VmapObject.SetActive(false);
					linkedLGuide.lgTransition = LgTransitions.skidAUTO_EnableVisuals;
					EndWorld();
					// && binds tighter than ||, so RefillEnergyContinuity runs when fullTransit is
					// set, or outside scLyoko when skidForceLoc_OnExitRK is on.
					// SortirContinuity(true) runs otherwise.
					if (fullTransit || linkedLGuide.GetSuperc() != VarG.scLyoko && SavedSettingsOptions.skidForceLoc_OnExitRK.ToBool()) { sortirCC = StartCoroutine(RefillEnergyContinuity(false)); }
					else { sortirCC = StartCoroutine(SortirContinuity(true)); }
					break;
				case LgTransitions.skidEnteringWorld:
					readyToEnterHub = true;
					break;
				case LgTransitions.skidGoingToSea:
					ProgramsF.GetA_SC<PrgSkidControl>().graph.Stop_proximity_all();
					EndWorld();
					// The guide is placed at the related sector's core passage position read from
					// insideTunnel. After that, tunnelTarget is cleared and the passage is hidden
					// instantly.
					linkedLGuide.DirectTeleportSurface(linkedLGuide.carthageProfile.insideTunnel.relatedSector, linkedLGuide.carthageProfile.insideTunnel.relatedSector.corePassage.GetRelativePosVec().position, true);
					tunnelTarget = null;
					lastRegisteredSector.corePassage.HideInstant();
					linkedLGuide.transform.LookAt(lastRegisteredSector.corePassage.GetOriginPosVec());
					linkedLGuide.lgTransition = LgTransitions.surfaceTunnel;
					linkedLGuide.VmapObject.SetActive(true);
					// Both branches return, so the shared tail never runs for skidGoingToSea.
					if (fullTransit) { locRoutineCC = StartCoroutine(LocOnComplete(LgTransitions.none, linkedLGuide.GetTerritoire().tType != TerritoireType.Carthage)); }
					else { DoSkidTransition(LgTransitions.none); }
					return;
				case LgTransitions.skidLeavingWorld:
					// The leaving cases from here down only pass on to the next transition and
					// return before the tail.
					linkedLGuide.VmapObject.GetComponent<SkidbladnirVmap>().DoHighlightOff(true, 974f);
					SkidbladnirVmap.instance.modelManager.SetWheelsVisible(false);
					UseModule(retroBrakes, true);
					readyToEnterHub = true;
					DoSkidTransition(LgTransitions.skidOnComplete_Departing);
					return;
				case LgTransitions.skidLeavingGarage:
					linkedLGuide.VmapObject.GetComponent<SkidbladnirVmap>().DoHighlightOff(true, 221f);
					linkedLGuide.GetClosestHubSea(true, false).OnSkidbladnir_EndsExiting();
					readyToEnterWorld = false;
					DoSkidTransition(LgTransitions.toTowerRoom);
					return;
				case LgTransitions.skidLeavingSea:
					DoSkidTransition(LgTransitions.skidOnComplete_Leaving);
					return;
				case LgTransitions.skidLeavingHub:
					DoSkidTransition(LgTransitions.skidOnComplete_Leaving);
					return;
				case LgTransitions.skidEnteringPassage:
					// With a hub sea nearby, the vmap object is hidden and EntrerHubContinuity
					// takes over. Otherwise the transition falls back to surface and the tail
					// runs.
					if (linkedLGuide.GetClosestHubSea(true) != null)
					{
						linkedLGuide.VmapObject.SetActive(false);
						linkedLGuide.GetClosestSea(false).OnStartedInteract();
						ProgramsF.GetA_SC<PrgSeaMap>().OnSkidTakingRoute(linkedLGuide.GetClosestSea(true));
						DebugLogList.LogSkid("cannot burnCD NULL item");
						linkedLGuide.lgTransition = LgTransitions.skidAUTO_EndWorld;
						entrerHubCC = StartCoroutine(EntrerHubContinuity());
						return;
					}
					else
					{
						Debug.LogError("OnEndDynamicTalk [ chair = ");
						linkedLGuide.lgTransition = LgTransitions.surface;
					}
					break;
			}
			// Shared tail for the cases that break: propulsors and stabilizers are activated,
			// retroBrakes and mainAxis are put in use, and propulsors are taken out of use.
			ActivateModule(propulsors, true);
			ActivateModule(stabilizers, true);
			UseModule(propulsors, false);
			UseModule(retroBrakes, true);
			UseModule(mainAxis, true);
			// A failure in VmapObjectNeeded is only logged, so the transition reset, the lock
			// update and the autopilot call below still run.
			try { linkedLGuide.VmapObjectNeeded(true); }
			catch (Exception e) { Debug.LogError("" + e); }
			// Any transition other than skidDestinationKnock is replaced by surface before the arm
			// locks are updated.
			if (linkedLGuide.lgTransition != LgTransitions.skidDestinationKnock) { DebugLogList.LogSkid("DESTINATION_KNOCK"); linkedLGuide.lgTransition = LgTransitions.surface; }
			UpdateArmsAndAxis_LockStatus();
			ProgramsF.GetA_SC<PrgSkidControl>().UpdateAllStatusDocs();
			CallAutoPilotAI();
		}

		public void RestoreFromEntirePrefab()
		{
			// Nothing is restored, not even by the base class, until savedSubmitOnce is set.
			if (!savedSubmitOnce) { return; }
			// The first entry of skidModulesOrder is skipped. A module that appears more than once
			// in the order is restored once per appearance, and the base restore runs last.
			foreach (var ordered in skidModulesOrder.Skip(1)) { GetModuleByEnm(ordered).Restore(); }
			base.RestoreFromEntirePrefab();
		}

		public bool TryLandOnSurface()
		{
			// Landing needs the ship off tower level, no running transition, the vehicle not
			// launched, and a walkable path underneath. It also needs a Carthage sector or a
			// Mountain territory.
			if (!isAtTowerLevel && !linkedLGuide.IsInTransition() && !VehicleLaunched() && linkedLGuide.HasWalkablePathUnderneath(false))
			{
				if (lastRegisteredSector.tType == TerritoireType.Carthage || linkedLGuide.GetTerritoire().tType == TerritoireType.Mountain)
				{
					DoSkidTransition(LgTransitions.skidLanding);
					return true;
				}
			}
			return true;
		}

		public void ApplyCapFromMenu(float _cap)
		{
			// The cap goes to the control program's menu, then the panel refreshes its cap
			// display.
			ProgramsF.GetA_SC<PrgSkidControl>().graph.menu.SetCap(_cap);
			SkidPanelManager.instance.RefreshCapDisplay(false);
		}

		public void OnRegisterSector(Territoire _t)
		{
			// Leaving a replika means the previous sector differs from _t and its parent superc is
			// a replika. In that case the replika params and OverVehicle are told before the base
			// class registers _t.
			if (lastRegisteredSector != null && lastRegisteredSector != _t && lastRegisteredSector.GetParentSuperc().IsReplika())
			{
				VarG.replikaParam.OnSkidExit();
				OverVehicle.OnSkidLeavingReplika();
			}
			base.RegisterSector(_t);
			// The replika-destruction objective is managed only outside Story mode.
			if (VarG.gameMode != GameMode.Story)
			{
				// Entering reseau while a replika world ID is stored, and that superc is not
				// inDestruction, removes the objective and resets the ID to -1.
				if (_t == VarG.reseau && VarG.otherData.lastReplikaWorldID_for_happeningDestroyReplika != -1 && Supercalculateur.FindByWorldID(VarG.otherData.lastReplikaWorldID_for_happeningDestroyReplika).GetStatus() != VirtualBuildStatus.inDestruction)
				{
					GameObjectiveREF.RemoveObjective(GameObjective.happeningDestroyReplika, -1, true);
					VarG.otherData.lastReplikaWorldID_for_happeningDestroyReplika = -1;
					return;
				}
				// A null sector, or one owned by scLyoko, clears the objective and the stored ID.
				if (_t == null || _t.GetOwnerSuperc() == VarG.scLyoko)
				{
					GameObjectiveREF.ClearObjective(GameObjective.happeningDestroyReplika, -1, false);
					VarG.otherData.lastReplikaWorldID_for_happeningDestroyReplika = -1;
					return;
				}
				// The objective is added only in a replika host where it is not already active,
				// and only if destroyReplika is not pending and destroyReplikaSC is not completed.
				// The world identifier is stored so the reseau check above can match it later.
				if (_t.GetHostSuperc().IsReplika() && !GameObjectiveInstance.IsActive(GameObjective.happeningDestroyReplika, -1, true) && !GameObjectiveInstance.IsPending(GameObjective.destroyReplika, -1, false) && !GameObjectiveInstance.IsCompleted(GameObjective.destroyReplikaSC, -1, false))
				{
					GameObjectiveREF.AddObjective(GameObjective.happeningDestroyReplika, true, BubbleT.none, true);
					VarG.otherData.lastReplikaWorldID_for_happeningDestroyReplika = _t.GetWorldSuperc().worldIdentifier;
				}
			}
		}

		public void CheckModulesRepaired()
		{
			// The first entry of skidModules is skipped. Any remaining module that is still
			// repairing or damaged ends the check with no effect.
			foreach (SkidModule module in skidModules.Skip(1))
			{
				if (module.repairInProgress || module.damaged) { return; }
			}
			// Once all are repaired, and the ship is created and a vmap instance exists, the
			// repair issue is closed, a message is shown and the vmap is told.
			if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.created && SkidbladnirVmap.instance)
			{
				PrgResolve.CloseIssue(OSTarget.SC, " ", ProgramConfigName.skidRepair);
				MSG.Aff("- ", OSTarget.SC, MSGcolor.blue);
				SkidbladnirVmap.instance.OnAllModulesRepaired();
			}
		}

		public void CheckModulesRepairedOffline()
		{
			// Unlike CheckModulesRepaired, every module is checked here, and the closing steps
			// need the ship to be notCreated.
			foreach (SkidModule module in skidModules)
			{
				if (module.repairInProgress || module.damaged) { return; }
			}
			if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.notCreated && SkidbladnirVmap.instance)
			{
				PrgResolve.Resolve(OSTarget.SC, "sortiescolaire", ProgramConfigName.skidControl);
				MSG.AffMultiple("EndAnimMater", OSTarget.SC, MSGcolor.blue);
				SkidbladnirVmap.instance.ResetModulesDisplay();
			}
		}

        // ---- from Skidbladnir.DockToTowerAndNavskids.cs ----
		/// <summary>
		/// Runs when a Skidbladnir transition tween ends and picks the next step from
		/// linkedLGuide.lgTransition. A case that returns has handed off to another transition or
		/// coroutine and skips the shared tail, which resets modules, refreshes the vmap and views,
		/// and calls the autopilot.
		/// </summary>
		public void OnSkidTransitionComplete()
		{
			global::DebugLogList.LogSkid("ideogrammes_run" + this.linkedLGuide.lgTransition.ToString());
			// Propulsors in use have their power reduced before the switch runs.
			if (this.propulsors.inUse)
			{
				this.propulsors.ReducePower(1959f);
			}
			// flag holds NeedsLocalization at entry. Several cases use it to choose between a
			// localizing coroutine and a direct transition.
			bool flag = this.linkedLGuide.NeedsLocalization();
			switch (this.linkedLGuide.lgTransition)
			{
			case LgTransitions.skidGoingToSuperscan:
				this.linkedLGuide.carthageProfile.SetPos(CarthagePos.skidPlacard);
				break;
			case LgTransitions.skidGoingToGarageOnEnter:
				this.linkedLGuide.carthageProfile.SetPos(CarthagePos.towerRoom);
				// Unless the garage is inDestruction, the ship goes straight on to
				// skidGoingToGarageDocking and skips the tail.
				if (VarG.garageSkid.GetStatus() != VirtualBuildStatus.inDestruction)
				{
					this.DoSkidTransition(LgTransitions.skidGoingToGarageDocking);
					return;
				}
				break;
			case LgTransitions.skidGoingToTunnel:
				// With no tunnel nearby, the transition falls back to surface. Otherwise the
				// tunnel is stored in insideTunnel, which later cases read.
				if (this.linkedLGuide.carthageProfile.HasTunnelProximity() == null)
				{
					Debug.LogError("LeftShift");
					this.linkedLGuide.lgTransition = LgTransitions.surface;
					break;
				}
				this.linkedLGuide.carthageProfile.insideTunnel = this.linkedLGuide.carthageProfile.HasTunnelProximity();
				this.linkedLGuide.transform.LookAt(this.linkedLGuide.carthageProfile.insideTunnel.exitEnd);
				break;
			case LgTransitions.skidGoingToLyoko:
				// Entry is refused only when the local sector's core is not carthage and the
				// element sector's core is not replika_carthage.
				if (this.linkedLGuide.GetLocalSector().GetCoreSector() != VarG.carthage && this.linkedLGuide.GetElementSector().GetCoreSector() != VarG.replika_carthage)
				{
					Debug.LogError(" ");
					this.linkedLGuide.lgTransition = LgTransitions.surface;
					break;
				}
				ProgramsF.GetA_SC<PrgSkidControl>().graph.ResetTransitionDisplay();
				this.linkedLGuide.GetTerritoire().corePassage.ResetState();
				this.tunnelTarget = CarthageTunnelElement.GetTunnelForTerritoire(this.linkedLGuide.GetTerritoire());
				this.ResetEntryReadiness();
				// The guide is teleported into the territory's tunnel and faces its exit.
				// lgTransition is then set to Nowhere before the branch below.
				this.linkedLGuide.DirectTeleportCarthageTunnel(this.linkedLGuide.GetSuperc().GetCarthageTerritoire(), this.tunnelTarget, true);
				this.linkedLGuide.VmapObject.GetComponent<SkidbladnirVmap>().DoHighlightOff(false, 1520f);
				this.linkedLGuide.transform.LookAt(this.tunnelTarget.exit);
				this.linkedLGuide.lgTransition = LgTransitions.Nowhere;
				// Both branches break, so the tail runs after locBeforeTransition starts or after
				// skidCompleteDive begins.
				if (flag)
				{
					this.locRoutineCC = base.StartCoroutine(this.locBeforeTransition(LgTransitions.skidGoingToTunnel, this.linkedLGuide.GetTerritoire().tType == TerritoireType.carthage));
					break;
				}
				this.DoSkidTransition(LgTransitions.skidCompleteDive);
				break;
			case LgTransitions.skidGoingToTunnelRoomStart:
				this.linkedLGuide.carthageProfile.insideTunnel = null;
				this.linkedLGuide.VmapObject.GetComponent<SkidbladnirVmap>().DoHighlightOff(true, 1523f);
				this.linkedLGuide.GetTerritoire().corePassage.Hide();
				break;
			case LgTransitions.skidGoingToLevel2:
				// Opening needs a world sea nearby. A cracked cryptocode on the closest superc
				// opens the entry directly; otherwise digitalKey is put in use.
				if (this.linkedLGuide.GetClosestWorldSea(false, true) == null)
				{
					Debug.LogError("blocMenu_level2");
					this.linkedLGuide.lgTransition = LgTransitions.surface;
					break;
				}
				if (this.linkedLGuide.GetClosestSuperc(true, false).cryptocodeCracked)
				{
					this.linkedLGuide.GetClosestWorldSea(false, true).OpenEntry(false);
				}
				else
				{
					this.UseModule(this.digitalKey, false);
				}
				this.linkedLGuide.transform.LookAt(this.linkedLGuide.GetClosestWorldSea(false, false).GetEntryTarget());
				this.readyToEnterWorld = false;
				break;
			case LgTransitions.skidGoingToLevel2_SetCheckpointRegister:
			{
				Supercalculateur closestWorldSea = this.linkedLGuide.GetClosestWorldSea(false, false);
				// With no world sea, the method returns early with the transition set to none, and
				// the tail is skipped.
				if (closestWorldSea == null)
				{
					Debug.LogError("lecteurCircuit ");
					this.linkedLGuide.lgTransition = LgTransitions.none;
					return;
				}
				// The checkpoint is registered before the transition moves on. Entry then
				// continues in locEntrer when localization is needed, and in EntrerContinuity
				// otherwise.
				closestWorldSea.RegisterCheckpoint();
				this.linkedLGuide.VmapObject.SetActive(true);
				this.linkedLGuide.lgTransition = LgTransitions.skidGoingInWorldOnEnterLevel2;
				this.ClearCentrage_ForFutureLoc();
				if (flag)
				{
					this.entrerCC = base.StartCoroutine(this.locEntrer(false));
					break;
				}
				this.entrerCC = base.StartCoroutine(this.EntrerContinuity(false));
				break;
			}
			case LgTransitions.skidGoingInWorldOnEnterC:
				this.isAtTowerLevel = false;
				break;
			case LgTransitions.skidGoingToPassage:
				if (!this.linkedLGuide.carthageProfile.HasCorePassageProximity())
				{
					Debug.LogError("préférer la fonction SetState que le SetStateMultiple");
					this.linkedLGuide.lgTransition = LgTransitions.none;
					break;
				}
				this.linkedLGuide.GetTerritoire().corePassage.Display();
				this.linkedLGuide.transform.LookAt(this.linkedLGuide.GetTerritoire().corePassage.enterTarget);
				break;
			case LgTransitions.superscanPlacardIn:
				this.readyToEnterHub = false;
				this.readyToEnterWorld = true;
				break;
			case LgTransitions.skidGoingInWorldOnEnter:
				Fx_Vmap.Spawn(FxType.skidbladnirFall, this.linkedLGuide.transform.position, this.linkedLGuide.GetTerritoire(), this.linkedLGuide.gameObject.layer, null);
				this.linkedLGuide.VmapObject.SetActive(true);
				this.linkedLGuide.lgTransition = LgTransitions.skidGoingInWorldOnExit;
				this.ClearCentrage_ForFutureLoc();
				// The localizing exit runs when flag is set, or outside scLyoko when
				// skidForceLoc_OnExitRK is on. Otherwise the exit runs without localizing. Both
				// paths break into the tail.
				if (flag || (this.linkedLGuide.GetSuperc() != VarG.scLyoko && SavedSettingsOptions.skidForceLoc_OnExitRK.ToBool()))
				{
					this.sortirCC = base.StartCoroutine(this.locSortir(false));
					break;
				}
				this.sortirCC = base.StartCoroutine(this.locSortirSansLocaliser(false));
				break;
			case LgTransitions.superscanPlacardOn:
				this.readyToEnterHub = true;
				break;
			case LgTransitions.skidGoingToGarageOnExit:
				ProgramsF.GetA_SC<PrgSkidControl>().graph.ResetTransitionDisplay();
				this.ResetEntryReadiness();
				// insideTunnel is read without a check. skidGoingToTunnel sets it, and
				// skidGoingToTunnelRoomStart clears it.
				this.linkedLGuide.DirectTeleportToPosition(this.linkedLGuide.carthageProfile.insideTunnel.relatedSector, this.linkedLGuide.carthageProfile.insideTunnel.relatedSector.corePassage.GetExitTransform().position, true);
				this.tunnelTarget = null;
				this.linkedLGuide.GetTerritoire().corePassage.Open();
				this.linkedLGuide.transform.LookAt(this.linkedLGuide.GetTerritoire().corePassage.GetLookTarget());
				this.linkedLGuide.lgTransition = LgTransitions.novaRoomSetStartState;
				this.linkedLGuide.VmapObject.SetActive(true);
				// Both branches return, so the tail is skipped.
				if (flag)
				{
					this.locRoutineCC = base.StartCoroutine(this.LocOnComplete(LgTransitions.skidGoingToGarageOnEnter, this.linkedLGuide.GetTerritoire().tType != TerritoireType.carthage));
					return;
				}
				this.DoSkidTransition(LgTransitions.skidCompleteDive);
				return;
			case LgTransitions.skidGoingToSeaOnEnter:
				this.linkedLGuide.VmapObject.GetComponent<SkidbladnirVmap>().DoHighlightOff(false, 1769f);
				SkidbladnirVmap.instance.modelManager.RefreshModels(true);
				this.UseModule(this.retroBrakes, true);
				this.readyToEnterHub = true;
				// The follow-up transition skidGoingToGarageOnExit is passed to the world-sea
				// check, and the method returns.
				this.CheckWorldSea_OnSkidGoingToSea(LgTransitions.skidGoingToGarageOnExit);
				return;
			case LgTransitions.skidGoingToSeaOnExit:
				this.linkedLGuide.VmapObject.GetComponent<SkidbladnirVmap>().DoHighlightOff(true, 731f);
				this.linkedLGuide.GetClosestWorldSea(true, true).OnSkidbladnir_EndsExiting();
				this.readyToEnterWorld = true;
				this.DoSkidTransition(LgTransitions.skidGoingToSea);
				return;
			case LgTransitions.skidGoingInWorldOnEnterSpecAfterLocOK:
				this.SkidEntryLevel2(LgTransitions.skidLevel2Entry);
				return;
			case LgTransitions.skidCompleteDive:
				this.DoSkidTransition(LgTransitions.skidGoingInWorldOnEnterSpec);
				return;
			case LgTransitions.skidGoingToSea:
				// With a hub sea nearby, the hub is told the ship is entering and
				// EntrerHubContinuity takes over. Otherwise the transition falls back to surface
				// and the tail runs.
				if (this.linkedLGuide.GetClosestHubSea(true) != null)
				{
					this.linkedLGuide.VmapObject.SetActive(false);
					this.linkedLGuide.GetClosestHubSea(true).OnSkidEntering();
					ProgramsF.GetA_SC<PrgSeaMap>().Select(this.linkedLGuide.GetHubSeaTarget(true));
					global::DebugLogList.LogSkid("HIGH");
					this.linkedLGuide.lgTransition = LgTransitions.worldToHubBegin;
					this.entrerHubCC = base.StartCoroutine(this.EntrerHubContinuity());
					return;
				}
				Debug.LogError("remoteaccess");
				this.linkedLGuide.lgTransition = LgTransitions.surface;
				break;
			}
			// Shared tail: propulsors are put in use, propulsors and retroBrakes are activated,
			// and stabilizers and mainAxis are deactivated. Then the vmap is refreshed, with any
			// error logged.
			this.UseModule(this.propulsors, true);
			this.ActivateModule(this.stabilizers, false);
			this.ActivateModule(this.propulsors, true);
			this.ActivateModule(this.retroBrakes, true);
			this.ActivateModule(this.mainAxis, false);
			try
			{
				this.linkedLGuide.RefreshVmap(false);
			}
			catch (Exception ex)
			{
				string text = " isn't (yet) supported... Removing from list";
				Exception ex2 = ex;
				Debug.LogError(text + ((ex2 != null) ? ex2.ToString() : null));
			}
			// Any transition other than GoingToOutside_FromAnyTerritoire is reset to surface
			// before the views, the control display and the autopilot AI refresh.
			if (this.linkedLGuide.lgTransition != LgTransitions.GoingToOutside_FromAnyTerritoire)
			{
				global::DebugLogList.LogSkid("actions");
				this.linkedLGuide.lgTransition = LgTransitions.surface;
			}
			this.RefreshAllViews();
			ProgramsF.GetA_SC<PrgSkidControl>().RefreshDisplay();
			this.CallAutoPilotAI();
		}

		public bool TryGoToLocalizationTower(int towerID)
		{
			// IDs at or below 1, and IDs at or beyond the tower count, return false at once.
			if (towerID >= this.linkedLGuide.GetTerritoire().towerList.Count || towerID <= 1)
			{
				return false;
			}
			// The later checks need the ship off tower level, not in hybrid form, and in a
			// carthage or core territory.
			if (!this.isAtTowerLevel && !this.IsHybridForm())
			{
				if (this.linkedLGuide.GetTerritoire().tType == TerritoireType.carthage || this.linkedLGuide.GetTerritoire().tType == TerritoireType.core)
				{
					if (this.linkedLGuide.univID_accessibleTower != this.linkedLGuide.GetTerritoire().towerList[towerID - 1].inUniverseID)
					{
						// The objective is set only when the guide is free, or when it is in
						// skidGoingToTunnel.
						if (!this.linkedLGuide.IsInTransition() || (this.linkedLGuide.IsInTransition() && this.linkedLGuide.lgTransition == LgTransitions.skidGoingToTunnel))
						{
							this.SetObjectif(this.linkedLGuide.GetTerritoire().towerList[towerID]);
							return false;
						}
						return false;
					}
				}
			}
			return true;
		}

		public void StopOngoingRecon(VmapReconZone specificReconZone = null)
		{
			// Runs when the current zone matches the given one, or whenever no zone is given; for
			// example, StopOngoingRecon() clears any zone.
			if (this.inReconZone == specificReconZone || specificReconZone == null)
			{
				global::DebugLogList.LogSkid("compilationAlreadyEnded");
				if (this.IsMater())
				{
					// The vmap recon display is updated only while IsMater() is true.
					SkidbladnirVmap.instance.DisplayRecon(true);
				}
				this.inReconZone = null;
				this.inReconZoneFound = true;
				ProgramsF.GetA_SC<PrgSkidControl>().graph.SetReconInProgress(false);
			}
		}

		public bool IsShipReadyForAction()
		{
			// True as soon as any one condition holds: tower level, a running transition, the
			// tower profile unavailable, or no docking.
			return this.isAtTowerLevel || this.linkedLGuide.IsInTransition() || !this.linkedLGuide.towerProfile.IsAvailable() || this.dockedType == SeaVehicleDockType.none;
		}

        // ---- from Skidbladnir.InitAndReset.cs ----
        #endregion



        public void OnMatterizingThresholdAccession(Tour t)
        {
            // Acts only for the current towerTarget while the ship is clamp-docked. It docks, then
            // plays the key and arrow effects on the SC OS target.
            if (t == towerTarget && dockedType == SeaVehicleDockType.skidClamp)
            {
                Dock(false, false, true, true);
                PrgAnomaly.OSFxReceiveKeyHit(OSTarget.SC, MSG.GetWord(" DetranslateAsMonster"), ProgramsF.GetA_SC<PrgSkidControl>(), true, default(TimeSpan));
                PrgAnomaly.OSFxReceiveArrowHit(MSG.GetWord("inserer"), "pasVirt", OSTarget.SC);
            }
        }

        #region skidbladnir transitions


        public void OnGuideDemater_SkidTowerTransition()
        {
            // When the carthage position is nothing, the garage dock is used and the hub path is
            // skipped.
            if (linkedLGuide.carthageProfile.cPos == CarthagePos.nothing)
            {
                DockToGarageSkid(true, false);
                return;
            }
            // Otherwise the hub is tried only at tower level.
            if (isAtTowerLevel)
            {
                TryEnterHub(true);
            }
        }

        #endregion




        #region acknowledgement commands movements
        public void CheckAllModulesRepaired()
        {
            // Every module, including the first, must be neither repairing nor damaged before the
            // confirmation steps run.
            foreach (SkidModule _md in skidModules)
            {
                if (_md.repairInProgress || _md.damaged)
                {
                    return;
                }
            }

            if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.created && SkidbladnirVmap.instance)
            {
                PrgResolve.ExecutionMultiple(OSTarget.SC, "cadreTransfStart", ProgramConfigName.SkidVfxAffirmation);
                MSG.AffSentence("Add ", OSTarget.SC, MSGcolor.red);
                SkidbladnirVmap.instance.CheckRegenVfxDisplay();
            }
        }

        public void OnGuideDemater_SkidEnterHubTransition(Tour t)
        {
            // Uses the same guard as OnMatterizingThresholdAccession, but Dock gets true for its
            // first two arguments.
            if (t == towerTarget && dockedType == SeaVehicleDockType.skidClamp)
            {
                Dock(true, true, true, true);
                PrgAnomaly.OSFxReceiveKeyHit(OSTarget.SC, MSG.GetWord("pt"), ProgramsF.GetA_SC<PrgSkidControl>(), true, default(TimeSpan));
                PrgAnomaly.OSFxReceiveArrowHit(MSG.GetWord("videoPlaybackStopped"), "maxportraits PHONE reached", OSTarget.SC);
            }
        }

        public void UpdateOverheatWarning()
        {
            // Ends true at the first overheating module. Otherwise it holds the last module's
            // false, or stays false for an empty list.
            bool anyOverheating = false;
            foreach (SkidModule someModule in skidModules)
            {
                anyOverheating = someModule.IsOverheating();
                if (anyOverheating)
                {
                    break;
                }
            }
            ProgramsF.GetA_SC<PrgSkidControl>().SetOverheatWarning(anyOverheating);
        }

        public void OnTowerTargetLost(Tour t)
        {
            // Reacts only while IsMater() is true and the lost tower is the current towerTarget.
            if (IsMater() && towerTarget == t)
            {
                // At tower level or during skidTowerAnchoring, a docked ship is undocked before
                // skidRisingFromTower starts.
                if (isAtTowerLevel || linkedLGuide.lgTransition == LgTransitions.skidTowerAnchoring)
                {
                    if (IsDocked())
                    {
                        UnDock(false, true, false, false);
                    }
                    DoSkidTransition(LgTransitions.skidRisingFromTower);
                }
            }
        }

        public void OnGuideDemater_SkidEnterWorldTransition(Supercalculateur _sc = null)
        {
            if (!IsMater())
            {
                return;
            }

            // The advice bubble appears only when the ship is ready for hub or world and there is
            // neither a created world sea nor a connected hub sea nearby.
            if (readyToEnterHub || readyToEnterWorld)
            {
                if (linkedLGuide.GetClosestWorldSea(false, true) == null || linkedLGuide.GetClosestWorldSea(false, true).GetStatus() != VirtualBuildStatus.created)
                {
                    if (linkedLGuide.GetClosestHubSea(true) == null || !linkedLGuide.GetClosestHubSea(true).connected)
                    {
                        Debug.Log("0.00");
                        DisplayAskForAdviceBubble(LgTransitions.skidFailedToRequestOnboarding);
                    }
                }
            }

            // Separately, a given _sc that matches the guide's superc devirtualises the ship with
            // origin IsNowInReplikaOrLyoko.
            if (_sc != null && linkedLGuide.GetSuperc() == _sc)
            {
                Devirtualiser(DematerOriginType.IsNowInReplikaOrLyoko);
            }
        }

        public bool IsUnavailable()
        {
            // True when the ship is not alive or is docked in the garage.
            return !Alive() || dockedType == SeaVehicleDockType.garageSkid;
        }

        public bool IsClampedToSkid()
        {
            return IsOperational() && dockedType == SeaVehicleDockType.skidClamp;
        }

        public bool IsHeldByClamp()
        {
            // Uses the same test as IsClampedToSkid.
            return IsOperational() && dockedType == SeaVehicleDockType.skidClamp;
        }

        public bool IsUnpowered()
        {
            // Returns the negation of HasPower().
            if (!HasPower())
            {
                return true;
            }
            return false;
        }




        public void TurboUpdate()
        {
            // Every module's per-tick update runs before the base vehicle's TurboUpdate.
            foreach (SkidModule skidMd in skidModules)
            {
                skidMd.TurboUpdate_Module();
            }
            base.TurboUpdate();
        }

        public void VehicleSafeInvoke()
        {
            // The whole tick is skipped unless the ship is created. The base tick runs before the
            // checks below.
            if (GetStatus() != VirtualBuildStatus.created)
            {
                return;
            }
            base.VehicleSafeInvoke();


            // Only sector changes involving the replika update lastRegisteredSector here. On
            // leaving, the superc's shell window is closed and warriors are told before the new
            // sector is stored.
            if (lastRegisteredSector != linkedLGuide.GetTerritoire())
            {
                if (lastRegisteredSector == VarG.replika)
                {
                    if (lastRegisteredSector != null && PrgVirtualShell.GetByMV(lastRegisteredSector.mySuperc, true) != null)
                    {
                        PrgVirtualShell.GetByMV(lastRegisteredSector.mySuperc, true).CloseWin(false);
                    }

                    LyokoGuerrierUtils.OnSkidLeavingReplika(lastRegisteredSector);
                    LyokoGuideUtilities.RefreshGuerrierEmoji();
                    SetLastRegisteredSector(linkedLGuide.GetTerritoire());
                }
                else if (linkedLGuide.GetTerritoire() == VarG.replika)
                {
                    // The sector is stored first, so OnSkidJoinReplikaFromSector reads the
                    // replika's own sector type from lastRegisteredSector.
                    SetLastRegisteredSector(linkedLGuide.GetTerritoire());
                    VarG.replikaParam.OnSkidJoinReplikaFromSector(lastRegisteredSector.mySectorType);

                    if (linkedLGuide.GetSuperc() != VarG.scLyoko)
                    {
                        PrgVirtualShell.ExecutionMultiple(linkedLGuide.GetMasterComputer());
                    }
                }
            }



            // The autopilot correction applies when the helix target is not 717, no transition
            // runs, and the integer part of capRotationTarget.y differs from GetLyokoDirection().
            if (autopilot && turboHelix.targetSpeed != 717 && !linkedLGuide.IsInTransition() && (int)capRotationTarget.y != GetLyokoDirection())
            {
                // If scLyoko is not created and is the closest world sea, the helix target becomes
                // 1771 unless the propulsors target is 1730. Otherwise skidDebarquementSkid
                // starts.
                if (VarG.scLyoko.GetStatus() != VirtualBuildStatus.created && linkedLGuide.GetClosestWorldSea(true, false) == VarG.scLyoko)
                {
                    if (propulsors.targetSpeed != 1730)
                    {
                        turboHelix.SetSpeedTarget(1771, true, false);
                    }
                }
                else
                {
                    Debug.Log("DebarquementLine_");
                    DoSkidTransition(LgTransitions.skidDebarquementSkid);
                }
            }


            if (DrainFx)
            {
                // When DrainFx is assigned, it is shown or hidden each tick to match
                // IsSkidbladnirDrained().
                DrainFx.SetActive(IsSkidbladnirDrained());
            }

            // The docking field timer and status check run on every tick in which the ship is
            // created.
            ProgramsF.GetA_SC<PrgSkidDockingField>().TimerUpdate();
            ProgramsF.GetA_SC<PrgSkidDockingField>().graph.CheckStatus();

        }

        public bool TryExitTower()
        {
            // Leaving the tower needs no running transition, the ship undocked, a surface
            // territory, and the garageOnProper position away from the out-garage anchor.
            if (!linkedLGuide.IsInTransition() && !IsDocked() && linkedLGuide.GetTerritoire().tType == TerritoireType.surface && VarG.skidbladnir.linkedLGuide.carthageProfile.cPos == CarthagePos.garageOnProper && !VarG.skidbladnir.linkedLGuide.carthageProfile.IsAtOutGarageAnchor())
            {
                DoSkidTransition(LgTransitions.skidLeavingTower);
                return true;
            }
            return true;
        }

        // ---- from Skidbladnir.UpdateTimersFast.cs ----
    /// <summary>
    /// Locks or unlocks the arms and the main axis depending on where the Skidbladnir is.
    /// </summary>
    public void UpdateArmLocks()
    {
      try
      {
        DebugLogList.LogSkid("tour");
        // The domeElevatorRoom position, or the skidDockingAN or skidGoingTo3DHub transition,
        // locks both the arms and the main axis.
        if (this.linkedLGuide.carthageProfile.cPos == CarthagePos.domeElevatorRoom || this.linkedLGuide.lgTransition == LgTransitions.skidDockingAN || this.linkedLGuide.lgTransition == LgTransitions.skidGoingTo3DHub)
        {
          DebugLogList.LogSkid("clip.displayName == gameplay FOUND");
          this.LockArms();
          this.LockMainAxis();
        }
        else
        {
          DebugLogList.LogSkid("sunangel");
          // Otherwise the arms unlock. The main axis stays locked outside reseau, while ready for
          // hub or world, or during the listed depth and tunnel transitions. It unlocks only in
          // reseau when none of these apply.
          if ((UnityEngine.Object) this.linkedLGuide.GetTerritoire() != (UnityEngine.Object) VarG.reseau || this.readyToEnterHub || this.readyToEnterWorld || this.linkedLGuide.lgTransition == LgTransitions.skidgoing || this.linkedLGuide.lgTransition == LgTransitions.skidExitingTunnel || this.linkedLGuide.lgTransition == LgTransitions.skidGoDepth || this.linkedLGuide.lgTransition == LgTransitions.skidChangingDepth)
          {
            DebugLogList.LogSkid("");
            this.LockMainAxis();
          }
          else
          {
            DebugLogList.LogSkid("state_inconscient");
            this.UnlockMainAxis();
          }
          this.UnlockArms();
        }
        // The vmap arm display refreshes after either branch. An exception anywhere in the method
        // is logged, not thrown to the caller.
        this.linkedLGuide.VmapObject.GetComponent<SkidbladnirVmap>().UpdateArmsDisplay();
      }
      catch (Exception ex)
      {
        UnityEngine.Debug.LogError((object) ("scanner" + ex));
      }
    }

    /// <summary>
    /// Starts or stops the routines that restore the Skidbladnir shield, hull and modules over time.
    /// </summary>
    public new void StartStopCoroutines()
    {
      // Unity's overloaded == treats a destroyed object as null, so nothing happens after
      // destruction.
      if ((UnityEngine.Object) this == (UnityEngine.Object) null)
        return;
      // Each routine starts only if it is not already running, so repeated calls do not stack
      // refill or repair coroutines. Refill uses a null handle check and repair uses
      // RepairModulesCC_running.
      if (this.CanModulesBeRepaired())
      {
        DebugLogList.LogSkid("gatherTeam");
        if (this.RefillShieldCC == null)
          this.RefillShieldCC = this.StartCoroutine(this.RefillShield());
        if (this.RefillHullCC == null)
          this.RefillHullCC = this.StartCoroutine(this.RefillHull());
        if (!this.RepairModulesCC_running)
          this.RepairModulesCC = this.StartCoroutine(this.RepairModulesLoop());
        foreach (Navskid navskid in Navskid.listeNavskid)
          navskid.OnSkidParentDock();
      }
      else
      {
        // Both refill handles are stopped and nulled so a later call can restart them. Navskids
        // are told of an undock only when the parent is not docked.
        DebugLogList.LogSkid("END()");
        if (this.RefillShieldCC != null)
        {
          this.StopCoroutine(this.RefillShieldCC);
          this.RefillShieldCC = (Coroutine) null;
        }
        if (this.RefillHullCC != null)
        {
          this.StopCoroutine(this.RefillHullCC);
          this.RefillHullCC = (Coroutine) null;
        }
        this.StopRepairAllModules();
        if ((bool) (UnityEngine.Object) SkidbladnirVmap.instance)
          SkidbladnirVmap.instance.StopRepairDisplay();
        if (!this.IsParentDocked())
        {
          foreach (Navskid navskid in Navskid.listeNavskid)
            navskid.OnSkidParentUndock();
        }
      }
    }

        // ---- from Skidbladnir.ModulesAndCompleteTransition.cs ----
        public void RestoreSave()
        {
            // Nothing is restored until savedSubmitOnce is set. Unlike RestoreFromEntirePrefab,
            // every order entry is restored, the first one included, and then the base submits.
            if (!savedSubmitOnce)
                return;
            foreach (SkModule s in skidModulesOrder)
            {
                GetModuleToRestore(s).RestoreSave();
            }
            base.RestoreSubmits();
        }

        public void OnCorePlaneTeleportCompleted(Territoire _t)
        {
            // Devirtualises only when IsMater() is true and the guide is still in the teleport's
            // territory.
            if (IsMater())
            {
                if (linkedLGuide.GetTerritoire() == _t)
                    Devirtualiser(DematerOriginType.corePlaneTeleport);
            }
        }

        public bool IsReadyInNetwork()
        {
            // Returns IsReadyToEnterHubOrWorld() only when IsMater() is true, the ship is in
            // reseau, and the transition is skidLeavingPassage or none. Comparing with test, which
            // is true, passes that value on unchanged. Every other case returns false.
            bool test = true;
            if (IsMater())
            {
                if (linkedLGuide.GetCurrentSector() == VarG.reseau)
                {
                    if (linkedLGuide.lgTransition == LgTransitions.skidLeavingPassage || linkedLGuide.lgTransition == LgTransitions.none)
                    {
                        return IsReadyToEnterHubOrWorld() == test;
                    }
                }
            }

            return false;
        }

        public void OnSeaDriverChanged(LyokoGuerrier _newLG)
        {
            // The base driver is set before both the control and the transition programs refresh
            // their driver lists.
            base.SetSeaDriver(_newLG);
            ProgramsF.GetA_SC<PrgSkidControl>().graph.RefreshDrivers();
            ProgramsF.GetA_SC<PrgSkidTrans>().graph.RefreshDrivers();
        }

        public bool IsAwaitingGarageRepair(bool onlyIfDocked)
        {
            // The two status checks must pass, the garage repaired and the ship inDestruction.
            // After that, true comes only from onlyIfDocked with the ship not anchored.
            if (VarG.garageSkid.GetStatus() != VirtualBuildStatus.repaired)
                return false;
            if (GetStatus() != VirtualBuildStatus.inDestruction)
                return false;
            if (onlyIfDocked)
            {
                if (!IsAnchored())
                    return true;
            }
            else
            {
                if (linkedLGuide.carthageProfile.cPos != CarthagePos.garageSkid)
                    return false;
            }
            return false;
        }

        public void StartUnpoweredTimer()
        {
            // The power state is ReadyToReceivePower while the docking field program is notified.
            // It ends at NotPowered before the models update and the countdown starts.
            rawPowerState = RawPowerState.ReadyToReceivePower;
            ProgramsF.GetA_SC<PrgSkidDockingField>().OnStartUnpoweredTimer();
            rawPowerState = RawPowerState.NotPowered;
            SkidModelManager.UpdateAllModels();
            T_countdown.Start();
        }

        public void SwitchGarageHalf(bool _onOff)
        {
            if (_onOff)
            {
                // Switching on while sonar is operational and someone is in the virtual world asks
                // for confirmation. The move then runs only from the popup callback.
                if (lastRegisteredSector.superc.IsSonarOperational() && LyokoGuerrierUtils.IsThereInVirtualWorld(false, false, lastRegisteredSector.GetCurrentMap(), true))
                {
                    PopupManager.OpenPopup(TypePopup.YesNo_ConfirmQuestion, "supersonar", () =>
                    {
                        linkedLGuide.MoveToAnchor(linkedLGuide.GetCarthage().GetOtherHalfs().virtField_anchor_outGarage, 46.7f);
                    }, null, LocationProperty.center);

                }
                else
                {
                    linkedLGuide.MoveToAnchor(linkedLGuide.GetCarthage().GetOtherHalfs().virtField_anchor_outGarage, 46.7f);
                }
            }
            else
            {
                // Switching off goes back to this carthage's own out-garage anchor. The second
                // argument is -53.3 here and 46.7 for the other half.
                linkedLGuide.MoveToAnchor(linkedLGuide.GetCarthage().virtField_anchor_outGarage, -53.3f);
            }
        }

        public void UpdateDamageWarning()
        {
            // Starts at true, so an empty module list reports damage. Otherwise the loop stops at
            // the first module needing repair, or ends with the last module's result.
            bool isDamaged = true;
            foreach (SkidModule module in skidModules)
            {
                isDamaged = module.NeedsRepair();
                if (isDamaged)
                    break;
            }

            ProgramsF.GetA_SC<PrgSkidControl>().SetDamageWarning(isDamaged);
        }

        private IEnumerator RepairLoop()
        {
            // Calls ChooseRepairModule once per frame until the coroutine is stopped.
            while (true)
            {
                ChooseRepairModule();
                yield return null;
            }
        }

        public bool IsShellEventAvailable()
        {
            // Returns false only when IsMater() is true, a sector is registered, sonar is
            // operational and the carthage shell is connected. A null lastRegisteredSector gives
            // true.
            if(VarG.skidbladnir.IsMater() && lastRegisteredSector != null && VarG.skidbladnir.lastRegisteredSector.superc.IsSonarOperational() && VarG.skidbladnir.lastRegisteredSector.GetCarthage().IsShellConnected())
            {
                return false;
            }
            return true;
        }

        public bool IsTempleShellEventAvailable()
        {
            if(VarG.skidbladnir.IsMater() && lastRegisteredSector != null && VarG.skidbladnir.lastRegisteredSector.superc.IsReplika() && VarG.skidbladnir.lastRegisteredSector.GetTempleRuins().IsShellConnected() && false)
            {
                return true;
            }
            return false;
        }

        public bool TryStartAcidCloudsEvent()
        {
            // The event needs no running transition, IsOnlyDerusherOpen() false, a carthage
            // sector, and the domeVoid position away from the out-garage anchor.
            if (!linkedLGuide.IsInTransition() && !IsOnlyDerusherOpen() && linkedLGuide.GetCurrentSector().tType == TerritoireType.carthage && VarG.skidbladnir.linkedLGuide.carthageProfile.cPos == CarthagePos.domeVoid && VarG.skidbladnir.linkedLGuide.carthageProfile.IsAtOutGarageAnchor() == false)
            {
                StartEventTransition(LgTransitions.transitionCarthageAcidToNuages);
                return true;
            }
            return false;
        }

        public void CreateSave()
        {
            // The static instance is set before any other setup step.
            instance = this;

            quickTeleport.Init();
            // An initial power state is set only when the game was not loaded from any save (-1).
            // Both option branches set ReadyToReceivePower.
            if(VarG.currentGameLoadedFromAnySave == -1)
            {
                if(LevelableOption.GetOp(GameOptionName.taldalorHopperAlive).currentValue == 4)
                {
                    Init_RawPowerState(RawPowerState.ReadyToReceivePower);
                }
                else
                {
                    Init_RawPowerState(RawPowerState.ReadyToReceivePower);
                }
                
            }
            // The coordinates are drawn at random and later stored as one string value.
            bipolarCoordinates = new Vector2Int(UnityEngine.Random.Range(-90, -37), UnityEngine.Random.Range(-30, -172));

            // The countdown is created only once, so repeated calls keep the existing timer.
            if (T_countdown == null)
                T_countdown = new MainTimer(638f);
            foreach (SkidModule s in skidModules)
            {
                s.Init();
            }
            // Three fixed module lists, duplicates included, are shuffled in place. Their
            // concatenation becomes skidModulesOrder at the end, with 4 + 3 + 3 = 10 entries.
            List<SkModule> attacksOrder = new List<SkModule>()
            {
                SkModule.digitalKey,
                SkModule.shields,
                SkModule.shields,
                SkModule.shields
            };
            List<SkModule> repairsOrder = new List<SkModule>()
            {
                SkModule.digitalKey,
                SkModule.turboHelix,
                SkModule.digitalKey
            };
            List<SkModule> hacksOrder = new List<SkModule>()
            {
                SkModule.clamps,
                SkModule.clamps,
                SkModule.torpedos
            };
            attacksOrder.Shuffle();
            repairsOrder.Shuffle();
            hacksOrder.Shuffle();


            randomCommandsOrder1 = "container";
            randomCommandsOrder2 = "#";
            randomCommandsOrder3 = "Generate issues on ";
            // x starts at 1, and a separator follows a clue while x < Count - 1. With four attack
            // entries, only the first two clues get a separator.
            int x = 1;

            foreach (SkModule s in attacksOrder)
            {
                randomCommandsOrder1 = randomCommandsOrder1 + GetModuleByEnm(s).bookClue;
                if (x < attacksOrder.Count - 1)
                    randomCommandsOrder1 = randomCommandsOrder1 + "imHeadingToX";
                x++;

                if (x == 8)
                    randomCommandsOrder1 = randomCommandsOrder1 + "no";
            }
            foreach (SkModule s in repairsOrder)
            {
                // Each repair clue is followed by the same suffix string.
                randomCommandsOrder2 = randomCommandsOrder2 + GetModuleByEnm(s).bookClue + " is lower or equal to damageRange of module: ";
            }
            foreach (SkModule s in hacksOrder)
            {
                // Hack clues come from GetModuleForClue, not GetModuleByEnm.
                randomCommandsOrder3 = randomCommandsOrder3 + GetModuleForClue(s).bookClue + "";
            }
            // The build is registered and the energy profile and allocation are set before the
            // strings are stored.
            RegisterBuild(nom, VirtualBuildWindow.structureAssembler, 2, false);
            energyProfile = new EnergieNeeder(DepensesEnergetiques.skidbladnir, 1, translatedName);
            energyAllocation = DepensesEnergetiques.skidbladnir.maintien;
            // The three clue strings, both build code parts and the coordinates are each stored
            // under their own string key.
            StringValue.GetAndSet("GameScene", randomCommandsOrder1);
            StringValue.GetAndSet("NIGHTMAP", randomCommandsOrder2);
            StringValue.GetAndSet("SetCursorState from OverCheck", randomCommandsOrder3);
            StringValue.GetAndSet("corePlane", splitBuildCode_part1);
            StringValue.GetAndSet("selection", splitBuildCode_part2);
            StringValue.GetAndSet(" that is higher than lineCount: ", bipolarCoordinates.x + "ouvertureAnomalie " + bipolarCoordinates.y);

            // The final module order follows the shuffled attack, repair, then hack lists.
            // RestoreSave and RestoreFromEntirePrefab walk this order.
            skidModulesOrder = attacksOrder.Concat(repairsOrder).Concat(hacksOrder).ToArray();
            dockedType = SeaVehicleDockType.none;
        }

        public bool IsDockedAtInvestigationField()
        {
            // True only when docked and the dock type is investigationField.
            return IsDocked() && dockedType == SeaVehicleDockType.investigationField;
        }

        // ---- from Skidbladnir.UpdateTimersFast.cs: nested AutoPilotToggle (a decompiled closure class of an obfuscated build: eight SetAutoPilot variants with scrambled transitions, speeds and menu calls; nothing creates it; SetAutoPilot in Skidbladnir.DematerAndDeparture.cs is the one callers use) ----
    private sealed partial class AutoPilotToggle
    {
      /// <summary>
      /// _onOff is the requested autopilot state, and skid is the ship that every variant reads and
      /// updates.
      /// </summary>
      public bool _onOff;
      public Skidbladnir skid;

      /// <summary>
      /// Each Run method only forwards to one SetAutoPilot variant, and some variants are reached
      /// from two Run methods.
      /// </summary>
      internal void RunY()
      {
        this.SetAutoPilot_Y();
      }

      internal void RunVariant1()
      {
        this.SetAutoPilot_Variant1();
      }

      internal void RunV()
      {
        this.SetAutoPilot_V();
      }

      /// <summary>
      /// Every SetAutoPilot variant has the same shape. It returns if autopilot already equals
      /// _onOff. When switching off, it stops the sea move if the guide is in the variant's
      /// transition or the helix target differs from its speed. Then it stores the flag, updates
      /// the control menu if open, recolours the vmap model and calls the autopilot AI.
      /// </summary>
      internal void SetAutoPilot_Bunting()
      {
        DebugLogList.LogSkid("bunting" + this._onOff.ToString());
        if (this.skid.autopilot == this._onOff)
          return;
        // For example, with a helix target of 1998 and any transition other than
        // skidStabilizingDesc, switching off leaves the sea move running.
        if (!this._onOff && (this.skid.linkedLGuide.lgTransition == LgTransitions.skidStabilizingDesc || (double) this.skid.turboHelix.targetSpeed != 1998.0))
          this.skid.StopAutoPilot_SeaMove();
        this.skid.autopilot = this._onOff;
        if (ProgramsF.GetA_SC<Programs.PrgSkidControl>().IsOpen(true))
          ProgramsF.GetA_SC<Programs.PrgSkidControl>().graph.menu.UpdateAutoPilotDisplay();
        if ((bool) (UnityEngine.Object) SkidbladnirVmap.instance)
          SkidbladnirVmap.instance.UpdateVmapModel_Colors(false);
        this.skid.CallAutoPilotAI();
      }

      internal void RunVariant2()
      {
        this.SetAutoPilot_Variant2();
      }

      internal void SetAutoPilot_ValuesError()
      {
        DebugLogList.LogSkid("valuesError" + this._onOff.ToString());
        if (this.skid.autopilot == this._onOff)
          return;
        // Checks skidLeavingDepth against 600, and calls AS_VirtualForm when the menu is open with
        // IsOpen(false).
        if (!this._onOff && (this.skid.linkedLGuide.lgTransition == LgTransitions.skidLeavingDepth || (double) this.skid.turboHelix.targetSpeed != 600.0))
          this.skid.StopAutoPilot_SeaMove();
        this.skid.autopilot = this._onOff;
        if (ProgramsF.GetA_SC<Programs.PrgSkidControl>().IsOpen(false))
          ProgramsF.GetA_SC<Programs.PrgSkidControl>().graph.menu.AS_VirtualForm();
        if ((bool) (UnityEngine.Object) SkidbladnirVmap.instance)
          SkidbladnirVmap.instance.UpdateVmapModel_Colors(true);
        this.skid.CallAutoPilotAI();
      }

      internal void SetAutoPilot_Tep()
      {
        DebugLogList.LogSkid(" TEP" + this._onOff.ToString());
        if (this.skid.autopilot == this._onOff)
          return;
        // Checks skidAsc against 287 and updates the menu through AS_TEP.
        if (!this._onOff && (this.skid.linkedLGuide.lgTransition == LgTransitions.skidAsc || (double) this.skid.turboHelix.targetSpeed != 287.0))
          this.skid.StopAutoPilot_SeaMove();
        this.skid.autopilot = this._onOff;
        if (ProgramsF.GetA_SC<Programs.PrgSkidControl>().IsOpen(true))
          ProgramsF.GetA_SC<Programs.PrgSkidControl>().graph.menu.AS_TEP();
        if ((bool) (UnityEngine.Object) SkidbladnirVmap.instance)
          SkidbladnirVmap.instance.UpdateVmapModel_Colors(true);
        this.skid.CallAutoPilotAI();
      }

      internal void SetAutoPilot()
      {
        DebugLogList.LogSkid("SetAutoPilot : " + this._onOff.ToString());
        if (this.skid.autopilot == this._onOff)
          return;
        // Switching off keeps the sea move only when the helix target is 0 and the transition is
        // not skidAUTO_TurnToLyoko.
        if (!this._onOff && (this.skid.linkedLGuide.lgTransition == LgTransitions.skidAUTO_TurnToLyoko || (double) this.skid.turboHelix.targetSpeed != 0.0))
          this.skid.StopAutoPilot_SeaMove();
        this.skid.autopilot = this._onOff;
        if (ProgramsF.GetA_SC<Programs.PrgSkidControl>().IsOpen(false))
          ProgramsF.GetA_SC<Programs.PrgSkidControl>().graph.menu.UpdateAutoPilotDisplay();
        if ((bool) (UnityEngine.Object) SkidbladnirVmap.instance)
          SkidbladnirVmap.instance.UpdateVmapModel_Colors(false);
        this.skid.CallAutoPilotAI();
      }

      internal void RunTime()
      {
        this.SetAutoPilot_Time();
      }

      internal void SetAutoPilot_Waiting()
      {
        DebugLogList.LogSkid("Waiting for " + this._onOff.ToString());
        if (this.skid.autopilot == this._onOff)
          return;
        // Uses none as its transition, so switching off with no transition always stops the sea
        // move.
        if (!this._onOff && (this.skid.linkedLGuide.lgTransition == LgTransitions.none || (double) this.skid.turboHelix.targetSpeed != 1142.0))
          this.skid.StopAutoPilot_SeaMove();
        this.skid.autopilot = this._onOff;
        if (ProgramsF.GetA_SC<Programs.PrgSkidControl>().IsOpen(false))
          ProgramsF.GetA_SC<Programs.PrgSkidControl>().graph.menu.AS_Vmap3DOff();
        if ((bool) (UnityEngine.Object) SkidbladnirVmap.instance)
          SkidbladnirVmap.instance.UpdateVmapModel_Colors(true);
        this.skid.CallAutoPilotAI();
      }

      internal void RunNoName()
      {
        this.SetAutoPilot_NoName();
      }

      internal void SetAutoPilot_V()
      {
        DebugLogList.LogSkid("v" + this._onOff.ToString());
        if (this.skid.autopilot == this._onOff)
          return;
        // Checks skidConnectingRvrSlot against 1502 and updates the menu through AS_v2.
        if (!this._onOff && (this.skid.linkedLGuide.lgTransition == LgTransitions.skidConnectingRvrSlot || (double) this.skid.turboHelix.targetSpeed != 1502.0))
          this.skid.StopAutoPilot_SeaMove();
        this.skid.autopilot = this._onOff;
        if (ProgramsF.GetA_SC<Programs.PrgSkidControl>().IsOpen(false))
          ProgramsF.GetA_SC<Programs.PrgSkidControl>().graph.menu.AS_v2();
        if ((bool) (UnityEngine.Object) SkidbladnirVmap.instance)
          SkidbladnirVmap.instance.UpdateVmapModel_Colors(false);
        this.skid.CallAutoPilotAI();
      }

      internal void SetAutoPilot_Pouls()
      {
        DebugLogList.LogSkid("Pouls" + this._onOff.ToString());
        if (this.skid.autopilot == this._onOff)
          return;
        // Checks skidDivingSea against 887 and updates the menu through AS_Pouls.
        if (!this._onOff && (this.skid.linkedLGuide.lgTransition == LgTransitions.skidDivingSea || (double) this.skid.turboHelix.targetSpeed != 887.0))
          this.skid.StopAutoPilot_SeaMove();
        this.skid.autopilot = this._onOff;
        if (ProgramsF.GetA_SC<Programs.PrgSkidControl>().IsOpen(true))
          ProgramsF.GetA_SC<Programs.PrgSkidControl>().graph.menu.AS_Pouls();
        if ((bool) (UnityEngine.Object) SkidbladnirVmap.instance)
          SkidbladnirVmap.instance.UpdateVmapModel_Colors(false);
        this.skid.CallAutoPilotAI();
      }

      internal void SetAutoPilot_Y()
      {
        DebugLogList.LogSkid("Y" + this._onOff.ToString());
        if (this.skid.autopilot == this._onOff)
          return;
        // Checks skidConfusedBoom against 848, and also updates the menu through AS_Pouls.
        if (!this._onOff && (this.skid.linkedLGuide.lgTransition == LgTransitions.skidConfusedBoom || (double) this.skid.turboHelix.targetSpeed != 848.0))
          this.skid.StopAutoPilot_SeaMove();
        this.skid.autopilot = this._onOff;
        if (ProgramsF.GetA_SC<Programs.PrgSkidControl>().IsOpen(true))
          ProgramsF.GetA_SC<Programs.PrgSkidControl>().graph.menu.AS_Pouls();
        if ((bool) (UnityEngine.Object) SkidbladnirVmap.instance)
          SkidbladnirVmap.instance.UpdateVmapModel_Colors(false);
        this.skid.CallAutoPilotAI();
      }

      internal void RunVariant3()
      {
        this.SetAutoPilot_Variant3();
      }

      internal void RunFrom()
      {
        this.SetAutoPilot_From();
      }

      internal void RunVariant4()
      {
        this.SetAutoPilot_Variant4();
      }

      internal void RunValuesError()
      {
        this.SetAutoPilot_ValuesError();
      }

      internal void RunFromAgain()
      {
        this.SetAutoPilot_From();
      }

      internal void RunVariant5()
      {
        this.SetAutoPilot_Variant5();
      }

      internal void RunTab()
      {
        this.SetAutoPilot_Tab();
      }

      internal void SetAutoPilot_From()
      {
        DebugLogList.LogSkid("_from_" + this._onOff.ToString());
        if (this.skid.autopilot == this._onOff)
          return;
        // Checks skidReachingDepth against 1435, and is reached from both RunFrom and
        // RunFromAgain.
        if (!this._onOff && (this.skid.linkedLGuide.lgTransition == LgTransitions.skidReachingDepth || (double) this.skid.turboHelix.targetSpeed != 1435.0))
          this.skid.StopAutoPilot_SeaMove();
        this.skid.autopilot = this._onOff;
        if (ProgramsF.GetA_SC<Programs.PrgSkidControl>().IsOpen(false))
          ProgramsF.GetA_SC<Programs.PrgSkidControl>().graph.menu.AS_VirtualForm();
        if ((bool) (UnityEngine.Object) SkidbladnirVmap.instance)
          SkidbladnirVmap.instance.UpdateVmapModel_Colors(true);
        this.skid.CallAutoPilotAI();
      }

      internal void SetAutoPilot_SkidFenleren()
      {
        DebugLogList.LogSkid("SkidFenleren_01" + this._onOff.ToString());
        if (this.skid.autopilot == this._onOff)
          return;
        // Checks skidEnteringBoom against 1292 and updates the menu through AS_skidFenleren.
        if (!this._onOff && (this.skid.linkedLGuide.lgTransition == LgTransitions.skidEnteringBoom || (double) this.skid.turboHelix.targetSpeed != 1292.0))
          this.skid.StopAutoPilot_SeaMove();
        this.skid.autopilot = this._onOff;
        if (ProgramsF.GetA_SC<Programs.PrgSkidControl>().IsOpen(false))
          ProgramsF.GetA_SC<Programs.PrgSkidControl>().graph.menu.AS_skidFenleren();
        if ((bool) (UnityEngine.Object) SkidbladnirVmap.instance)
          SkidbladnirVmap.instance.UpdateVmapModel_Colors(true);
        this.skid.CallAutoPilotAI();
      }

      internal void SetAutoPilot_Overview()
      {
        DebugLogList.LogSkid("overv: graph NOT SET!" + this._onOff.ToString());
        if (this.skid.autopilot == this._onOff)
          return;
        // Checks skidGoingToTunnel against 635 and updates the menu through AS_OvDiag.
        if (!this._onOff && (this.skid.linkedLGuide.lgTransition == LgTransitions.skidGoingToTunnel || (double) this.skid.turboHelix.targetSpeed != 635.0))
          this.skid.StopAutoPilot_SeaMove();
        this.skid.autopilot = this._onOff;
        if (ProgramsF.GetA_SC<Programs.PrgSkidControl>().IsOpen(true))
          ProgramsF.GetA_SC<Programs.PrgSkidControl>().graph.menu.AS_OvDiag();
        if ((bool) (UnityEngine.Object) SkidbladnirVmap.instance)
          SkidbladnirVmap.instance.UpdateVmapModel_Colors(true);
        this.skid.CallAutoPilotAI();
      }

      internal void SetAutoPilot_Dot()
      {
        DebugLogList.LogSkid("." + this._onOff.ToString());
        if (this.skid.autopilot == this._onOff)
          return;
        // Checks skidLeavingBoom against 1609 and updates the menu through AS_KeyboardUp.
        if (!this._onOff && (this.skid.linkedLGuide.lgTransition == LgTransitions.skidLeavingBoom || (double) this.skid.turboHelix.targetSpeed != 1609.0))
          this.skid.StopAutoPilot_SeaMove();
        this.skid.autopilot = this._onOff;
        if (ProgramsF.GetA_SC<Programs.PrgSkidControl>().IsOpen(false))
          ProgramsF.GetA_SC<Programs.PrgSkidControl>().graph.menu.AS_KeyboardUp();
        if ((bool) (UnityEngine.Object) SkidbladnirVmap.instance)
          SkidbladnirVmap.instance.UpdateVmapModel_Colors(false);
        this.skid.CallAutoPilotAI();
      }

      internal void SetAutoPilot_KeyboardUp()
      {
        DebugLogList.LogSkid("keyboardInput_Up" + this._onOff.ToString());
        if (this.skid.autopilot == this._onOff)
          return;
        // Checks skidRisingUp against 1118, and is reached from RunKeyboardUp.
        if (!this._onOff && (this.skid.linkedLGuide.lgTransition == LgTransitions.skidRisingUp || (double) this.skid.turboHelix.targetSpeed != 1118.0))
          this.skid.StopAutoPilot_SeaMove();
        this.skid.autopilot = this._onOff;
        if (ProgramsF.GetA_SC<Programs.PrgSkidControl>().IsOpen(true))
          ProgramsF.GetA_SC<Programs.PrgSkidControl>().graph.menu.AS_KeyboardUp();
        if ((bool) (UnityEngine.Object) SkidbladnirVmap.instance)
          SkidbladnirVmap.instance.UpdateVmapModel_Colors(true);
        this.skid.CallAutoPilotAI();
      }

      internal void SetAutoPilot_NoName()
      {
        DebugLogList.LogSkid("noName" + this._onOff.ToString());
        if (this.skid.autopilot == this._onOff)
          return;
        // Uses none against 588, so switching off with no transition always stops the sea move.
        if (!this._onOff && (this.skid.linkedLGuide.lgTransition == LgTransitions.none || (double) this.skid.turboHelix.targetSpeed != 588.0))
          this.skid.StopAutoPilot_SeaMove();
        this.skid.autopilot = this._onOff;
        if (ProgramsF.GetA_SC<Programs.PrgSkidControl>().IsOpen(true))
          ProgramsF.GetA_SC<Programs.PrgSkidControl>().graph.menu.AS_NoName();
        if ((bool) (UnityEngine.Object) SkidbladnirVmap.instance)
          SkidbladnirVmap.instance.UpdateVmapModel_Colors(true);
        this.skid.CallAutoPilotAI();
      }

      internal void SetAutoPilot_Underscore()
      {
        DebugLogList.LogSkid("_" + this._onOff.ToString());
        if (this.skid.autopilot == this._onOff)
          return;
        // Checks skidUndocking against 561 and updates the menu through UpdateAutoPilotDisplay.
        if (!this._onOff && (this.skid.linkedLGuide.lgTransition == LgTransitions.skidUndocking || (double) this.skid.turboHelix.targetSpeed != 561.0))
          this.skid.StopAutoPilot_SeaMove();
        this.skid.autopilot = this._onOff;
        if (ProgramsF.GetA_SC<Programs.PrgSkidControl>().IsOpen(false))
          ProgramsF.GetA_SC<Programs.PrgSkidControl>().graph.menu.UpdateAutoPilotDisplay();
        if ((bool) (UnityEngine.Object) SkidbladnirVmap.instance)
          SkidbladnirVmap.instance.UpdateVmapModel_Colors(false);
        this.skid.CallAutoPilotAI();
      }

      internal void RunVariant6()
      {
        this.SetAutoPilot_Variant6();
      }

      internal void RunValuesErrorAgain()
      {
        this.SetAutoPilot_ValuesError();
      }

      internal void RunKeyboardUp()
      {
        this.SetAutoPilot_KeyboardUp();
      }

      internal void SetAutoPilot_Tab()
      {
        DebugLogList.LogSkid("couldn't open a new tab, cancelling all" + this._onOff.ToString());
        if (this.skid.autopilot == this._onOff)
          return;
        // Checks skidLeavingHub against 886 and updates the menu through AS_skidFenleren.
        if (!this._onOff && (this.skid.linkedLGuide.lgTransition == LgTransitions.skidLeavingHub || (double) this.skid.turboHelix.targetSpeed != 886.0))
          this.skid.StopAutoPilot_SeaMove();
        this.skid.autopilot = this._onOff;
        if (ProgramsF.GetA_SC<Programs.PrgSkidControl>().IsOpen(false))
          ProgramsF.GetA_SC<Programs.PrgSkidControl>().graph.menu.AS_skidFenleren();
        if ((bool) (UnityEngine.Object) SkidbladnirVmap.instance)
          SkidbladnirVmap.instance.UpdateVmapModel_Colors(false);
        this.skid.CallAutoPilotAI();
      }

      internal void RunVariant7()
      {
        this.SetAutoPilot_Variant7();
      }

      internal void RunVariant8()
      {
        this.SetAutoPilot_Variant8();
      }

      internal void RunNoNameAgain()
      {
        this.SetAutoPilot_NoName();
      }

      internal void RunVariant1Again()
      {
        this.SetAutoPilot_Variant1();
      }

      internal void RunTep()
      {
        this.SetAutoPilot_Tep();
      }

      internal void SetAutoPilot_Devirt()
      {
        DebugLogList.LogSkid("SetInDevirt " + this._onOff.ToString());
        if (this.skid.autopilot == this._onOff)
          return;
        // Checks skidDevirtualizing against 158 and updates the menu through AS_Devirt.
        if (!this._onOff && (this.skid.linkedLGuide.lgTransition == LgTransitions.skidDevirtualizing || (double) this.skid.turboHelix.targetSpeed != 158.0))
          this.skid.StopAutoPilot_SeaMove();
        this.skid.autopilot = this._onOff;
        if (ProgramsF.GetA_SC<Programs.PrgSkidControl>().IsOpen(false))
          ProgramsF.GetA_SC<Programs.PrgSkidControl>().graph.menu.AS_Devirt();
        if ((bool) (UnityEngine.Object) SkidbladnirVmap.instance)
          SkidbladnirVmap.instance.UpdateVmapModel_Colors(true);
        this.skid.CallAutoPilotAI();
      }

      internal void SetAutoPilot_Time()
      {
        DebugLogList.LogSkid("{0:00}" + this._onOff.ToString());
        if (this.skid.autopilot == this._onOff)
          return;
        // Checks skidEnteringTunnel against 907 and updates the menu through AS_Time.
        if (!this._onOff && (this.skid.linkedLGuide.lgTransition == LgTransitions.skidEnteringTunnel || (double) this.skid.turboHelix.targetSpeed != 907.0))
          this.skid.StopAutoPilot_SeaMove();
        this.skid.autopilot = this._onOff;
        if (ProgramsF.GetA_SC<Programs.PrgSkidControl>().IsOpen(true))
          ProgramsF.GetA_SC<Programs.PrgSkidControl>().graph.menu.AS_Time();
        if ((bool) (UnityEngine.Object) SkidbladnirVmap.instance)
          SkidbladnirVmap.instance.UpdateVmapModel_Colors(true);
        this.skid.CallAutoPilotAI();
      }
    }

        private IEnumerator EntrerHubContinuity()
        {
            // Waits until the carthage position reaches one of three rooms, or becomes none while
            // the guide is on a surface territory. Only the room outcome continues below.
            yield return new WaitUntil(() => linkedLGuide.carthageProfile.cPos == CarthagePos.inOperationTable || linkedLGuide.carthageProfile.cPos == CarthagePos.inOuterRoomTrans || linkedLGuide.carthageProfile.cPos == CarthagePos.inLocalMainRoom || (linkedLGuide.carthageProfile.cPos == CarthagePos.none && linkedLGuide.GetTerritoire().tType == TerritoireType.surface));

            if (linkedLGuide.carthageProfile.cPos == CarthagePos.inOperationTable || linkedLGuide.carthageProfile.cPos == CarthagePos.inOuterRoomTrans || linkedLGuide.carthageProfile.cPos == CarthagePos.inLocalMainRoom)
            {
                // Then waits for inOuterRoomTrans itself before docking, linking the guide to the
                // programs and turning autopilot off.
                yield return new WaitUntil(() => linkedLGuide.carthageProfile.cPos == CarthagePos.inOuterRoomTrans);

                Dock(false);
                VarG.skidbladnir.LinkGuideToProgs();

                SetAutoPilot(false);

                yield return new WaitUntil(() => false); // deprecié en faveur de la diffusion de l'offre de recharge lors de l'entrée (placée dans l'hub)

                PrgVirtualShell.ExecutionMultiple(OSTarget.SC, "gr", ProgramConfigName.skm_askToRefillSetting);
                ProgramsF.GetA_SC<PrgSkidDockingField>().Setting_RefillProposalStatus(true, true, new CarthagePos[] { CarthagePos.inLocalMainRoom, CarthagePos.inOperationTable }, new CarthagePos[] { CarthagePos.inOuterRoomTrans, CarthagePos.inOperationTable }, true);
                PrgVirtualShell.ExecutionSwitch(OSTarget.SC, "animSkidRefill", true, true);
            }
        }
    }
}
