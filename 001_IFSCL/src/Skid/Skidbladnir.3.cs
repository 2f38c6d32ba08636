using System;
using System.Linq;
using DG.Tweening;
using IFSCL.AbstractWorld;
using IFSCL.VirtualWorld;
using Skid;
using Static;
using UnityEngine;
using UnityEngine.SceneManagement;
using IFSCL.Programs;
using IFSCL.Save;
using TMPro;

namespace IFSCL.Skid { 
	public partial class Skidbladnir : SeaVehicle
	{
		void OnTransitionTweenDone() { CompleteSkidTransition(); }
		void OnTransitionDelayDone() { CompleteSkidTransition(); }
		public void OnGarageSkidDestruction()
		{
			if (GetStatus() == VirtualBuildStatus.created)
			{
				if (IsKindaDockedToGarage())
				{
					// Inside the garage, a powered ship that undocks cleanly flies out; without
					// power, or if the undock is refused, the ship is devirtualised instead of
					// being left docked to a garage that no longer exists.
					if (rawPowerState == RawPowerState.PowerReceived && UnDock(false, false, true, false)) { DoSkidTransition(LgTransitions.skidLeavingGarage); }
					else Devirtualiser(DematerOriginType.KILL);
				}
				else
				{
					// The ship is not docked but is still inside the garage, so it only flies out
					// when powered; unpowered, it is left as it is.
					if (linkedLGuide.carthageProfile.cPos == CarthagePos.garageSkid && rawPowerState == RawPowerState.PowerReceived)
					{
						DoSkidTransition(LgTransitions.skidLeavingGarage);
					}
				}
			}
		}

		#region FUNC

		/// <summary>
		/// True when the vehicle is not launched; otherwise the docking field must be exactly full.
		/// A partly drained field blocks entry.
		/// </summary>
		public bool IsReadyToEnterHubOrWorld() { return !VehicleLaunched() || dockingFieldLife == maxDockingFieldLife; }
		public override void OnHullOrShield_Change()
		{
			base.OnHullOrShield_Change();
			DebugLogList.LogSkid("OnHullOrShield_Changed");
			ProgramsF.GetAByOS<PrgSkidDockingField>(OSTarget.Skidbladnir).OnDockingField_Change(false);
			ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.Skidbladnir).OnHullOrShield_Change(false);
			AutoDamageModuleCheck();
		}
		public bool TryLeaveCurrent()
		{
			// The ship can leave only when it is idle and undocked. Branches are checked in
			// priority order: tower, then garage, then hub/world readiness. Returns false when no
			// exit applies.
			if (!linkedLGuide.IsInTransition() && !IsDocked())
			{
				if (isAtTowerLevel)
				{
					DoSkidTransition(LgTransitions.skidLeavingTower);
					return true;
				}
				else if (linkedLGuide.carthageProfile.cPos == CarthagePos.garageSkid)
				{
					DoSkidTransition(LgTransitions.skidLeavingGarage);
					return true;
				}
				else if (readyToEnterHub)
				{
					DoSkidTransition(LgTransitions.skidRebalance);
					return true;
				}
				else if (readyToEnterWorld)
				{
					DoSkidTransition(LgTransitions.skidRebalance);
					return true;
				}
			}
			return false;
		}
		public void SetObjectifOverSurfaceVoid()
		{
			DoSkidTransition(LgTransitions.skidGoingToSea);
		}

		public bool IsDockedToTower()
		{ return IsMater() && dockedType == SeaVehicleDockType.tower && linkedLGuide.univID_accessibleTower != -1; }
		public void DockToNearestTower(bool fromDebug = false)
		{
			// The debug call forces tower level so docking proceeds even if the ship never climbed
			// to the tower.
			if (fromDebug) { isAtTowerLevel = true; }

			if (linkedLGuide.univID_accessibleTower != -1)
			{
				if (isAtTowerLevel)
				{
					DockToTower(Tour.GetByUnivID(linkedLGuide.univID_accessibleTower), true);
				}
			}
		}
		public void OnUsedLGuideStart()
		{
			DebugLogList.LogSkid("StoryConstantList_DB" + linkedLGuide.lgTransition.ToString());
			if (propulsors.inUse) { propulsors.ChangeToOriginalSpeedAndFov(761f); }
			bool fullTransit = linkedLGuide.IsTransitionFull();
			switch (linkedLGuide.lgTransition)
			{
				case LgTransitions.skidReachingWorld:
					linkedLGuide.carthageProfile.SetPos(CarthagePos.reker);
					break;
				case LgTransitions.skidGoingToTower:
					linkedLGuide.carthageProfile.SetPos(CarthagePos.maze);
					// If the garage Skid is not being built, the ship is redirected to podToPod
					// and the shared module tail below is skipped.
					if (VarG.garageSkid.GetStatus() != VirtualBuildStatus.inCreation)
					{
						DoSkidTransition(LgTransitions.podToPod);
						return;
					}
					break;
				case LgTransitions.waitInSeaForHopper:
					if (linkedLGuide.carthageProfile.HasTunnelProximity() == null)
					{
						Debug.LogError("Sequences/ShopSequence");
						linkedLGuide.lgTransition = LgTransitions.surface;
						break;
					}
					// HasTunnelProximity is called a second time here; the null check above guards
					// only the first result.
					linkedLGuide.carthageProfile.insideTunnel = linkedLGuide.carthageProfile.HasTunnelProximity();
					linkedLGuide.transform.LookAt(linkedLGuide.carthageProfile.insideTunnel.exitEnd);

					break;
				case LgTransitions.skidEnteringGarage:
					if (linkedLGuide.GetSuperc().GetMainSector() != VarG.carthage
						&& linkedLGuide.GetSuperc().GetCoreSector() != VarG.replika_carthage)
					{
						Debug.LogError("\n");
						linkedLGuide.lgTransition = LgTransitions.none;
						break;
					}
					ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.Skidbladnir).graph.HideControlPanelView();
					linkedLGuide.GetLastRegisteredSector().corePassage.Show();
					tunnelTarget = CarthageTunnelElement.GetTunnelFromSector(linkedLGuide.GetLastRegisteredSector());
					GoToTunnel();
					linkedLGuide.DirectTeleportCarthageTunnel(linkedLGuide.GetSuperc().GetCoreSector(), tunnelTarget, true);
					linkedLGuide.VmapObject.GetComponent<SkidbladnirVmap>().DoHighlightOff(false, 938f);
					linkedLGuide.transform.LookAt(tunnelTarget.exit);
					linkedLGuide.lgTransition = LgTransitions.skidAUTO_SuperTunnelVSectorTunnel;

					// A full transit relocates once the routine finishes; otherwise the rest of
					// the path is queued as a separate transition.
					if (fullTransit) { locRoutineCC = StartCoroutine(RelocateOnComplete(LgTransitions.skidEnteringGarage, linkedLGuide.GetTerritoire().tType != TerritoireType.surface)); }
					else { QueueSkidTransition(LgTransitions.podContinueRock); }
					break;
				case LgTransitions.skidReachingTower:
					linkedLGuide.carthageProfile.insideTunnel = null;
					linkedLGuide.VmapObject.GetComponent<SkidbladnirVmap>().DoHighlightOff(false, 381f);
					linkedLGuide.GetTerritoire().corePassage.Hide();
					break;
				case LgTransitions.skidEnteringHub:
					if (linkedLGuide.GetClosestHubSea(true, true) == null)
					{
						Debug.LogError("navskidP");
						linkedLGuide.lgTransition = LgTransitions.surface;
						break;
					}
					// GetClosestWorldSea is not null-checked here; only the closest hub sea was
					// checked above. An uncracked code falls back to activating the digital key
					// module.
					if (linkedLGuide.GetClosestWorldSea(true, true).cryptocodeCracked) { linkedLGuide.GetClosestWorldSea(false, true).ActivateMainTP(false); }
					else { ActivateModule(digitalKey, false); }
					linkedLGuide.transform.LookAt(linkedLGuide.GetClosestHubSea(true).GetTargetPositionUpon());
					readyToEnterWorld = false;
					break;
				case LgTransitions.skidEnteringTunnel:
					Supercalculateur dest = linkedLGuide.GetClosestHubSea(true, true);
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
					// Both branches start the same routine with the same argument.
					if (fullTransit) { entrerCC = StartCoroutine(EntrerContinuity(false)); }
					else { entrerCC = StartCoroutine(EntrerContinuity(false)); }
					break;
				case LgTransitions.skidReachingHub:
					isAtTowerLevel = true;
					break;
				case LgTransitions.skidGoingToGarage:
					if (!linkedLGuide.carthageProfile.HasCorePassageProximity())
					{
						Debug.LogError("hawk-owl");
						linkedLGuide.lgTransition = LgTransitions.none;
					}
					else
					{
						linkedLGuide.GetTerritoire().corePassage.Display();
						linkedLGuide.transform.LookAt(linkedLGuide.GetLastRegisteredSector().corePassage.enterTarget);
					}
					break;
				case LgTransitions.skidCompleteDive:
					readyToEnterHub = true;
					readyToEnterWorld = true;
					break;
				case LgTransitions.skidEmergeSea:
					Fx_Vmap.Instantiate(FxType.SkidBoost, linkedLGuide.transform.position, linkedLGuide.GetLastRegisteredSector(), linkedLGuide.gameObject.layer, null);
					linkedLGuide.VmapObject.SetActive(false);
					linkedLGuide.lgTransition = LgTransitions.skidAUTO_EnableVisuals;
					EndWorld();
					// Refill is used for any full transit, or outside scLyoko when the
					// force-location setting is on. The && binds before ||, so the setting only
					// matters when the ship is not in scLyoko.
					if (fullTransit || linkedLGuide.GetSuperc() != VarG.scLyoko && SavedSettingsOptions.skidForceLoc_OnExitRK.ToBool()) { sortirCC = StartCoroutine(RefillEnergyContinuity(false)); }
					else { sortirCC = StartCoroutine(SortirContinuity(true)); }
					break;
				case LgTransitions.skidEnteringWorld:
					readyToEnterHub = true;
					break;
				case LgTransitions.skidGoingToSea:
					ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.Supercalculateur).graph.Stop_proximity_all();
					EndWorld();
					// Teleports to the corePassage of the tunnel's related sector. This needs
					// insideTunnel to be set; a null tunnel throws here.
					linkedLGuide.DirectTeleportSurface(linkedLGuide.carthageProfile.insideTunnel.relatedSector, linkedLGuide.carthageProfile.insideTunnel.relatedSector.corePassage.GetRelativePosVec().position, true);
					tunnelTarget = null;
					linkedLGuide.GetLastRegisteredSector().corePassage.HideInstant();
					linkedLGuide.transform.LookAt(linkedLGuide.GetLastRegisteredSector().corePassage.GetOriginPosVec());
					linkedLGuide.lgTransition = LgTransitions.surfaceTunnel;
					linkedLGuide.VmapObject.SetActive(true);
					if (fullTransit) { locRoutineCC = StartCoroutine(LocOnComplete(LgTransitions.none, linkedLGuide.GetTerritoire().tType != TerritoireType.Carthage)); }
					else { QueueSkidTransition(LgTransitions.none); }
					// Returns early. The transition is already set to surfaceTunnel and the
					// follow-up is queued, so the shared module tail must not overwrite it.
					return;
				case LgTransitions.skidLeavingWorld:
					linkedLGuide.VmapObject.GetComponent<SkidbladnirVmap>().DoHighlightOff(true, 974f);
					SkidbladnirVmap.instance.modelManager.SetWheelsVisible(false);
					UseModule(retroBrakes, true);
					readyToEnterHub = true;
					ForceSkidTransition(LgTransitions.skidOnComplete_Departing);
					return;
				case LgTransitions.skidLeavingGarage:
					linkedLGuide.VmapObject.GetComponent<SkidbladnirVmap>().DoHighlightOff(true, 221f);
					linkedLGuide.GetClosestHubSea(true, false).OnSkidbladnir_EndsExiting();
					readyToEnterWorld = false;
					QueueSkidTransition(LgTransitions.toTowerRoom);
					return;
				case LgTransitions.skidLeavingSea:
					ForceSkidTransition(LgTransitions.skidOnComplete_Leaving);
					return;
				case LgTransitions.skidLeavingHub:
					DoSkidTransition(LgTransitions.skidOnComplete_Leaving);
					return;
				case LgTransitions.skidEnteringPassage:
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
			// Shared tail for the cases that break: propulsion and stabilizers come on, then
			// propulsors leave use while brakes and main axis stay in use. The lock status and
			// status docs are refreshed afterwards so they see this module state.
			ActivateModule(propulsors, true);
			ActivateModule(stabilizers, true);
			UseModule(propulsors, false);
			UseModule(retroBrakes, true);
			UseModule(mainAxis, true);
			// A failure while requesting the map object is logged and swallowed so the module,
			// lock and autopilot updates below still run.
			try { linkedLGuide.VmapObjectNeeded(true); }
			catch (Exception e) { Debug.LogError("" + e); }
			// Every transition other than skidDestinationKnock is reset to surface here, including
			// the values the switch set above; only cases that returned early keep their own
			// transition.
			if (linkedLGuide.lgTransition != LgTransitions.skidDestinationKnock) { DebugLogList.LogSkid("DESTINATION_KNOCK"); linkedLGuide.lgTransition = LgTransitions.surface; }
			UpdateArmsAndAxis_LockStatus();
			ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.Supercalculateur).UpdateAllStatusDocs();
			CallAutoPilotAI();
		}

		public override void RestoreFromEntirePrefab()
		{
			// Nothing is restored until a save has been submitted at least once. The first entry
			// of the module order is skipped.
			if (!savedSubmitOnce) { return; }
			foreach (var ordered in skidModulesOrder.Skip(1)) { GetModuleByEnm(ordered).Restore(); }
			base.RestoreFromEntirePrefab();
		}

		public void StopRefillRoutines()
		{
			if (RefillHullCC != null)
			{
				StopCoroutine(instance.RefillHullCC);
				RefillHullCC = null;
			}
			if (RefillShieldCC != null)
			{
				StopCoroutine(instance.RefillShieldCC);
				RefillShieldCC = null;
			}
			if (instance.linkedLGuide)
			{
				// DOKill(true) completes any running tween on the guide transform, so its
				// completion callbacks fire before it stops.
				instance.linkedLGuide.transform.DOKill(true);
			}
		}

		public override void SetShield_Hp(int _hp, bool direct)
		{
			DebugLogList.LogSkid("SetShield_Hp for " + nom + ": " + _hp.ToString());
			// Damage ranges are re-rolled only when the shield moves to 100 from a different
			// value. Setting 100 again does not re-roll them.
			if (_hp != GetGuide().SEA_SHIELD && _hp == 100) { SetModuleDamageRange(); }
			base.SetShield_Hp(_hp, direct);
			AutoDamageModuleCheck();
		}

		public bool TryLandOnSurface()
		{
			// Landing needs the ship to be below tower level, not in a transition, not launched,
			// and to have a walkable path below. Only Carthage or Mountain sectors start the
			// landing.
			if (!isAtTowerLevel && !linkedLGuide.IsInTransition() && !VehicleLaunched() && linkedLGuide.HasWalkablePathUnderneath(false))
			{
				if (linkedLGuide.GetLastRegisteredSector().tType == TerritoireType.Carthage || linkedLGuide.GetTerritoire().tType == TerritoireType.Mountain)
				{
					ForceSkidTransition(LgTransitions.skidLanding);
					return true;
				}
			}
			// Returns true whether or not a landing was started.
			return true;
		}

		public void EnterDigitalTrap(VmapDigitalTrap _trap)
		{
			inDigitalTrap = _trap;
			if (turboHelix.inUse)
			{
				turboHelix.SetSpeedTarget(0f, false, true);
				UseModule(turboHelix, false);
			}
		}

		private int TestAddNewCommand(SkModule _module)
		{
			Debug.Log("TestAddNewCommand for Skidbladnir (SkidModulesLength = " + skidModules.Length.ToString() + "): " + _module.ToString());
			foreach (SkModule ordered in skidModulesOrder)
			{
				if (ordered == _module)
				{
					GetModuleByEnm(ordered).buildOrdered = true;
					return 2;
				}
				if (!GetModuleByEnm(ordered).buildOrdered)
				{
					Debug.Log("WRONG COMMAND ORDER " + _module.ToString());
					return 1;
				}
			}
			Debug.Log("COMMAND NOT FOUND " + _module.ToString());
			return 0;
		}

		public void ActivateModule(SkidModule _module, bool _onOff)
		{
			if (_onOff)
			{
				_module.StartUsing();
				return;
			}
			_module.StopUsing();
		}

		public void ApplyCapFromMenu(float _cap)
		{
			ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.Supercalculateur).graph.menu.SetCap(_cap);
			SkidPanelManager.instance.RefreshCapDisplay(false);
		}

		public override bool IsDockedToGarage()
		{
			return IsDocked() && dockedType == SeaVehicleDockType.garageSkid;
		}

		public override void OnRegisterSector(Territoire _t)
		{
			// Leaving a replica sector for a different one notifies replica state before the base
			// registration switches sectors.
			if (lastRegisteredSector != null && lastRegisteredSector != _t && lastRegisteredSector.GetParentSuperc().IsReplika())
			{
				VarG.replikaParam.OnSkidExit();
				OverVehicle.OnSkidLeavingReplika();
			}
			base.RegisterSector(_t);
			// Objectives tied to the destroy-replica event are only tracked outside Story mode.
			if (VarG.gameMode != GameMode.Story)
			{
				// Entering reseau while the remembered replica world still exists and is not being
				// destroyed withdraws the event and forgets the world ID (-1).
				if (_t == VarG.reseau && VarG.otherData.lastReplikaWorldID_for_happeningDestroyReplika != -1 && Supercalculateur.FindByWorldID(VarG.otherData.lastReplikaWorldID_for_happeningDestroyReplika).GetStatus() != VirtualBuildStatus.inDestruction)
				{
					GameObjectiveREF.RemoveObjective(GameObjective.happeningDestroyReplika, -1, true);
					VarG.otherData.lastReplikaWorldID_for_happeningDestroyReplika = -1;
					return;
				}
				// A null sector or an scLyoko sector clears the event as well.
				if (_t == null || _t.GetOwnerSuperc() == VarG.scLyoko)
				{
					GameObjectiveREF.ClearObjective(GameObjective.happeningDestroyReplika, -1, false);
					VarG.otherData.lastReplikaWorldID_for_happeningDestroyReplika = -1;
					return;
				}
				// The event is added once, and only when no related objective is already active,
				// pending or completed. The world ID is remembered so reseau can later withdraw
				// it.
				if (_t.GetHostSuperc().IsReplika() && !GameObjectiveInstance.IsActive(GameObjective.happeningDestroyReplika, -1, true) && !GameObjectiveInstance.IsPending(GameObjective.destroyReplika, -1, false) && !GameObjectiveInstance.IsCompleted(GameObjective.destroyReplikaSC, -1, false))
				{
					GameObjectiveREF.AddObjective(GameObjective.happeningDestroyReplika, true, BubbleT.none, true);
					VarG.otherData.lastReplikaWorldID_for_happeningDestroyReplika = _t.GetWorldSuperc().worldIdentifier;
				}
			}
		}

		public override string GenerateBuildCode(string baseLetter1, string baseLetter2)
		{
			// Range with int bounds excludes the maximum, so the first part is 10..54 and the
			// second 56..98. For example 23 and 71 give "23s71b".
			int firstNumber = UnityEngine.Random.Range(10, 55);
			int secondNumber = UnityEngine.Random.Range(56, 99);
			// The letter arguments are always overwritten, so every code uses s and b.
			baseLetter1 = "S";
			baseLetter2 = "B";
			splitBuildCode_part1 = firstNumber.ToString() + baseLetter1.ToLower();
			splitBuildCode_part2 = secondNumber.ToString() + baseLetter2.ToLower();
			return firstNumber.ToString() + baseLetter1.ToLower() + secondNumber.ToString() + baseLetter2.ToLower();
		}

		public void SetCapTarget(int _cap, bool withMsg = true)
		{
			if (withMsg)
			{
				MSG.AffMultiple(MSG.GetSentence("skidSetCap").Replace("[CAPVALUE]", _cap.ToString()), OSTarget.Skidbladnir, MSGcolor.blue);
			}
			capRotationTarget.Set(0f, _cap, 0f);
			SkidPanelManager.instance.UpdateCapRotationDisplay(true);
		}

		public void CheckModulesRepaired()
		{
			// The first module is skipped. Any module still damaged or under repair stops the
			// check, so the issue is closed only once all are repaired.
			foreach (SkidModule module in skidModules.Skip(1))
			{
				if (module.repairInProgress || module.damaged) { return; }
			}
			if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.created && SkidbladnirVmap.instance)
			{
				PrgResolve.CloseIssue(OSTarget.Skidbladnir, " ", ProgramConfigName.skidRepair);
				MSG.Aff("- ", OSTarget.Supercalculateur, MSGcolor.blue);
				SkidbladnirVmap.instance.OnAllModulesRepaired();
			}
		}

		public float GetTotalModulesStatus()
		{
			// Plain mean over every module, including the first. An empty array gives 0/0, which
			// is NaN.
			int count = skidModules.Length;
			float total = 0f;
			foreach (SkidModule module in skidModules)
			{
				total += module.lifePercentage;
			}
			return total / count;
		}

		public override void SetLastRegisteredSector(Territoire _t)
		{
			if (lastRegisteredSector != null && lastRegisteredSector != _t && lastRegisteredSector.GetSuperc().IsReplika())
			{
				VarG.replikaParam.OnSkidLeaves();
				OverVehicle.OnSkidLeavingReplika();
			}
			base.SetLastRegisteredSector(_t);
			if (VarG.gameMode != GameMode.Story)
			{
				if (_t == VarG.reseau && VarG.otherData.lastReplikaWorldID_for_happeningDestroyReplika != -1 && Supercalculateur.GetByWorldID(VarG.otherData.lastReplikaWorldID_for_happeningDestroyReplika).GetStatus() != VirtualBuildStatus.inDestruction)
				{
					GameObjectiveREF.RemoveIfAdded(GameObjective.happeningDestroyReplika, -1, true);
					VarG.otherData.lastReplikaWorldID_for_happeningDestroyReplika = -1;
					return;
				}
				if (_t == null || _t.GetSuperc() == VarG.scLyoko)
				{
					GameObjectiveREF.RemoveIfAdded(GameObjective.happeningDestroyReplika, -1, true);
					VarG.otherData.lastReplikaWorldID_for_happeningDestroyReplika = -1;
					return;
				}
				if (_t.GetSuperc().IsReplika() && !GameObjectiveInstance.IsAddedToCurrentGame(GameObjective.happeningDestroyReplika, -1, false) && !GameObjectiveInstance.IsAddedToCurrentGame(GameObjective.destroyReplika, -1, false) && !GameObjectiveInstance.IsAddedToCurrentGame(GameObjective.destroyReplikaSC, -1, false))
				{
					GameObjectiveREF.AddNew(GameObjective.happeningDestroyReplika, true, BubbleT.none, true);
					VarG.otherData.lastReplikaWorldID_for_happeningDestroyReplika = _t.GetSuperc().worldIdentifier;
				}
			}
		}

		public bool IsAvailableForFreeRotation()
		{
			if (IsMater() && linkedLGuide.GetTerritoire() == VarG.reseau)
			{
				if (linkedLGuide.lgTransition == LgTransitions.skidAUTO_TurnToLyoko || linkedLGuide.lgTransition == LgTransitions.idle)
				{
					// Free rotation is allowed only while entry is not yet ready; with a full
					// field, rotation is blocked.
					return !IsReadyToEnterHubOrWorld();
				}
			}
			return false;
		}

		public bool IsLinked()
		{
			return IsDocked() && dockedType == SeaVehicleDockType.tower;
		}

		public void CheckModulesRepairedOffline()
		{
			// Unlike CheckModulesRepaired, this covers every module including the first, and it
			// acts only when the ship is not created.
			foreach (SkidModule module in skidModules)
			{
				if (module.repairInProgress || module.damaged) { return; }
			}
			if (VarG.skidbladnir.GetBuildStatus() == VirtualBuildStatus.notCreated && SkidbladnirVmap.instance)
			{
				PrgResolve.Resolve(OSTarget.Skidbladnir, "sortiescolaire", ProgramConfigName.skidControl);
				MSG.AffMultiple("EndAnimMater", OSTarget.Skidbladnir, MSGcolor.blue);
				SkidbladnirVmap.instance.ResetModulesDisplay();
			}
		}

		public float GetDockingFieldNormalized_CompareGARAGE()
		{
			// Float division against the garage maximum, e.g. 50 out of 200 gives 0.25.
			return dockingFieldLife / maxDockingFieldLife_GARAGE;
		}

		public bool CanFlyUpFromTower()
		{
			// Flying up needs tower level, no transition, a nearby tower, and no current dock.
			return isAtTowerLevel && !linkedLGuide.IsInTransition() && linkedLGuide.towerProfile.HasTowerProximity() && dockedType == SeaVehicleDockType.none;
		}
		#endregion
	}
}
