using System;
using DG.Tweening;
using IFSCL.AbstractWorld;
using IFSCL.Programs;
using IFSCL.Save;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Skid
{
	public partial class Skidbladnir : SeaVehicle
	{
		/// <summary>
		/// Runs when a Skidbladnir transition tween ends and picks the next step from
		/// linkedLGuide.lgTransition. A case that returns has handed off to another transition or
		/// coroutine and skips the shared tail, which resets modules, refreshes the vmap and views,
		/// and calls the autopilot.
		/// </summary>
		public void OnSkidTransitionComplete()
		{
			global::DebugLogList.LogSkid("ideogrammes_run" + this.linkedLGuide.lgTransition.ToString());
			if (this.propulsors.inUse)
			{
				this.propulsors.ReducePower(1959f);
			}
			// Read before the switch, since several cases rewrite lgTransition before they test
			// whether a localization run is needed.
			bool flag = this.linkedLGuide.NeedsLocalization();
			switch (this.linkedLGuide.lgTransition)
			{
			case LgTransitions.skidGoingToSuperscan:
				this.linkedLGuide.carthageProfile.SetPos(CarthagePos.skidPlacard);
				break;
			case LgTransitions.skidGoingToGarageOnEnter:
				this.linkedLGuide.carthageProfile.SetPos(CarthagePos.towerRoom);
				// A garage that is being destroyed cannot take the docking step, so the ship falls
				// through to the surface tail instead.
				if (VarG.garageSkid.GetStatus() != VirtualBuildStatus.inDestruction)
				{
					this.DoSkidTransition(LgTransitions.skidGoingToGarageDocking);
					return;
				}
				break;
			case LgTransitions.skidGoingToTunnel:
				// With no tunnel nearby, the state falls back to surface and the shared tail still
				// runs, leaving the ship in a consistent idle state.
				if (this.linkedLGuide.carthageProfile.HasTunnelProximity() == null)
				{
					Debug.LogError("LeftShift");
					this.linkedLGuide.lgTransition = LgTransitions.surface;
					break;
				}
				// HasTunnelProximity is called a second time here. Its result is stored so the
				// ship can face that tunnel's exitEnd.
				this.linkedLGuide.carthageProfile.insideTunnel = this.linkedLGuide.carthageProfile.HasTunnelProximity();
				this.linkedLGuide.transform.LookAt(this.linkedLGuide.carthageProfile.insideTunnel.exitEnd);
				break;
			case LgTransitions.skidGoingToLyoko:
				// The first test uses the local sector and the second uses the element sector.
				// Both must fail before the dive is refused.
				if (this.linkedLGuide.GetLocalSector().GetCoreSector() != VarG.carthage && this.linkedLGuide.GetElementSector().GetCoreSector() != VarG.replika_carthage)
				{
					Debug.LogError(" ");
					this.linkedLGuide.lgTransition = LgTransitions.surface;
					break;
				}
				ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.playerOS).graph.ResetTransitionDisplay();
				this.linkedLGuide.GetCurrentTerritoire().corePassage.ResetState();
				this.tunnelTarget = CarthageTunnelElement.GetTunnelForTerritoire(this.linkedLGuide.GetTerritoire());
				this.ResetEntryReadiness();
				this.linkedLGuide.DirectTeleportCarthageTunnel(this.linkedLGuide.GetSuperc().GetCarthageTerritoire(), this.tunnelTarget, true);
				this.linkedLGuide.VmapObject.GetComponent<SkidbladnirVmap>().DoHighlightOff(false, 1520f);
				this.linkedLGuide.transform.LookAt(this.tunnelTarget.exit);
				// Set to Nowhere before the coroutine or next transition starts, so later steps
				// see that the ship is already inside the tunnel.
				this.linkedLGuide.lgTransition = LgTransitions.Nowhere;
				if (flag)
				{
					// The second argument is true only when the current territoire is Carthage.
					this.locRoutineCC = base.StartCoroutine(this.locBeforeTransition(LgTransitions.skidGoingToTunnel, this.linkedLGuide.GetCurrentTerritoire().tType == TerritoireType.carthage));
					break;
				}
				this.DoSkidTransition(LgTransitions.skidCompleteDive);
				break;
			case LgTransitions.skidGoingToTunnelRoomStart:
				this.linkedLGuide.carthageProfile.insideTunnel = null;
				this.linkedLGuide.VmapObject.GetComponent<SkidbladnirVmap>().DoHighlightOff(true, 1523f);
				this.linkedLGuide.GetCurrentTerritoire().corePassage.Hide();
				break;
			case LgTransitions.skidGoingToLevel2:
				if (this.linkedLGuide.GetClosestWorldSea(false, true) == null)
				{
					Debug.LogError("blocMenu_level2");
					this.linkedLGuide.lgTransition = LgTransitions.surface;
					break;
				}
				// With the cryptocode cracked, the world sea opens by itself. Otherwise the
				// digital key module has to be used.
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
				if (closestWorldSea == null)
				{
					Debug.LogError("lecteurCircuit ");
					// Unlike the other failure branches, this sets none and returns, so the shared
					// tail never forces surface.
					this.linkedLGuide.lgTransition = LgTransitions.none;
					return;
				}
				closestWorldSea.RegisterCheckpoint();
				this.linkedLGuide.VmapObject.SetActive(true);
				// Set to the in-world entry state before the coroutine starts, because the surface
				// reset in the tail would otherwise overwrite it. The case breaks, so the tail
				// runs but leaves other states alone.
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
				this.linkedLGuide.GetCurrentTerritoire().corePassage.Display();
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
				// On a supercomputer other than Lyoko, the saved skidForceLoc_OnExitRK option
				// forces the localizing exit even when no localization is needed.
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
				ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.playerOS).graph.ResetTransitionDisplay();
				this.ResetEntryReadiness();
				// Uses insideTunnel from the tunnel approach, so that state must still be set
				// here. It is cleared only by the tunnel-room start case.
				this.linkedLGuide.DirectTeleportToPosition(this.linkedLGuide.carthageProfile.insideTunnel.relatedSector, this.linkedLGuide.carthageProfile.insideTunnel.relatedSector.corePassage.GetExitTransform().position, true);
				this.tunnelTarget = null;
				this.linkedLGuide.GetTerritoire().corePassage.Open();
				this.linkedLGuide.transform.LookAt(this.linkedLGuide.GetCurrentTerritoire().corePassage.GetLookTarget());
				this.linkedLGuide.lgTransition = LgTransitions.novaRoomSetStartState;
				this.linkedLGuide.VmapObject.SetActive(true);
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
				// This hands the next step over to the world-sea check and skips the shared tail.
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
				if (this.linkedLGuide.GetClosestHubSea(true) != null)
				{
					this.linkedLGuide.VmapObject.SetActive(false);
					this.linkedLGuide.GetClosestHubSea(true).OnSkidEntering();
					ProgramsF.GetA_SC<PrgSeaMap>().Select(this.linkedLGuide.GetHubSeaTarget(true));
					global::DebugLogList.LogSkid("HIGH");
					this.linkedLGuide.lgTransition = LgTransitions.worldToHubBegin;
					// worldToHubBegin is set before EntrerHub starts. The case returns, so the
					// tail does not reset it to surface.
					this.entrerHubCC = base.StartCoroutine(this.EntrerHub());
					return;
				}
				Debug.LogError("remoteaccess");
				this.linkedLGuide.lgTransition = LgTransitions.surface;
				break;
			}
			// Shared tail: propulsors and retro brakes are switched on, and the stabilizers and
			// main axis are switched off.
			this.UseModule(this.propulsors, true);
			this.ActivateOrDesactivateModule(this.stabilizers, false);
			this.ActivateOrDesactivateModule(this.propulsors, true);
			this.ActivateOrDesactivateModule(this.retroBrakes, true);
			this.ActivateOrDesactivateModule(this.mainAxis, false);
			// A failing vmap refresh is only logged, so the transition still completes.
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
			// Any state other than GoingToOutside_FromAnyTerritoire is normalized to surface.
			if (this.linkedLGuide.lgTransition != LgTransitions.GoingToOutside_FromAnyTerritoire)
			{
				global::DebugLogList.LogSkid("actions");
				this.linkedLGuide.lgTransition = LgTransitions.surface;
			}
			this.RefreshAllViews();
			ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.playerOS).RefreshDisplay();
			this.CallAutoPilotAI();
		}

		/// <summary>
		/// Returns true when the ship is already at tower level, is in hybrid form, or already has
		/// this tower accessible. Otherwise it may set an objective and returns false.
		/// </summary>
		public bool TryGoToLocalizationTower(int towerID)
		{
			// Ids of 1 or below, and ids at or past the tower count, are rejected.
			if (towerID >= this.linkedLGuide.GetCurrentTerritoire().towerList.Count || towerID <= 1)
			{
				return false;
			}
			if (!this.isAtTowerLevel && !this.IsHybridForm())
			{
				if (this.linkedLGuide.GetTerritoire().tType == TerritoireType.carthage || this.linkedLGuide.GetCurrentTerritoire().tType == TerritoireType.core)
				{
					// The accessibility check reads index towerID - 1, while the objective is set
					// from index towerID.
					if (this.linkedLGuide.univID_accessibleTower != this.linkedLGuide.GetTerritoire().towerList[towerID - 1].inUniverseID)
					{
						// An objective is set only when the ship is idle or heading to a tunnel.
						if (!this.linkedLGuide.IsInTransition() || (this.linkedLGuide.IsInTransition() && this.linkedLGuide.lgTransition == LgTransitions.skidGoingToTunnel))
						{
							this.SetObjectif(this.linkedLGuide.GetCurrentTerritoire().towerList[towerID]);
							return false;
						}
						return false;
					}
				}
			}
			return true;
		}

		public override void SaveSubmits()
		{
			SkidModule[] array = this.skidModules;
			for (int i = 0; i < array.Length; i++)
			{
				array[i].Save();
			}
			base.SaveSubmits();
		}

		public bool TryGoToPassage()
		{
			// Only allowed in Carthage while the ship is idle, undocked and not already near the
			// core passage.
			if (!this.linkedLGuide.IsInTransition() && !this.IsDocked() && !this.linkedLGuide.carthageProfile.HasCorePassageProximity() && this.linkedLGuide.GetTerritoire().tType == TerritoireType.carthage)
			{
				this.DoSkidTransition(LgTransitions.skidGoingToPassage);
				return true;
			}
			return false;
		}

		public void StopOngoingRecon(VmapReconZone specificReconZone = null)
		{
			// A null argument stops any recon. A specific zone stops only that same zone.
			if (this.inReconZone == specificReconZone || specificReconZone == null)
			{
				global::DebugLogList.LogSkid("compilationAlreadyEnded");
				if (this.IsMater())
				{
					SkidbladnirVmap.instance.DisplayRecon(true);
				}
				this.inReconZone = null;
				this.inReconZoneFound = true;
				ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.playerOS).graph.SetReconInProgress(false);
			}
		}

		/// <summary>
		/// The lock is applied once. Locking a damaged main axis costs 10 hull, but only while hull
		/// is above 50.
		/// </summary>
		public void LockMainAxis()
		{
			if (!this.mainAxisLocked)
			{
				this.mainAxisLocked = true;
				if (this.mainAxis.damaged && this.linkedLGuide.HULL > 50f)
				{
					this.Endommager(10f, true);
				}
				this.UseModule(this.mainAxis, true);
			}
			// Models are refreshed even when the axis was already locked.
			SkidModelManager.UpdateAllModels();
		}

		public bool Checkup_HybridFormsTabControl()
		{
			// Returns true, meaning nothing was handled, unless the ship is mater and the turbo
			// helix is in use.
			if (!this.IsMater() || !this.turboHelix.inUse)
			{
				return true;
			}
			if (this.invertMove)
			{
				// Both branches leave invertMove false.
				SkidbladnirVmap.instance.gameObject.transform.DORotate(new Vector3(1199f, 76f, 305f), 154f, RotateMode.FastBeyond360).SetRelative<global::DG.Tweening.Core.TweenerCore<Quaternion, Vector3, global::DG.Tweening.Plugins.Options.QuaternionOptions>>();
				this.invertMove = false;
			}
			else
			{
				SkidbladnirVmap.instance.gameObject.transform.DORotate(new Vector3(197f, 1007f, 107f), 189f, RotateMode.FastBeyond360).SetRelative<global::DG.Tweening.Core.TweenerCore<Quaternion, Vector3, global::DG.Tweening.Plugins.Options.QuaternionOptions>>();
				this.invertMove = false;
			}
			return false;
		}

		public bool IsShipReadyForAction()
		{
			// Despite the name, this is true when the ship is busy, at tower level, the tower is
			// unavailable, or the ship is not docked.
			return this.isAtTowerLevel || this.linkedLGuide.IsInTransition() || !this.linkedLGuide.towerProfile.IsAvailable() || this.dockedType == SeaVehicleDockType.none;
		}

		public void DoCheckup(SkidModule _module)
		{
			_module.DoCheckup();
			if (this.linkedLGuide != null)
			{
				SkidbladnirVmap component = this.linkedLGuide.VmapObject.GetComponent<SkidbladnirVmap>();
				component.OnSkidModuleUpdate();
			}
		}

		public bool HasFinalizationTimeLeft()
		{
			// The countdown counts as running while its timer vector is not all zero.
			return ProgramsF.GetAByOS<PrgSkidDockingField>(OSTarget.playerOS).graph.finalizationCountdownUnit.timer != Vector4.zero;
		}

		public void Drain(float damage, bool withFX)
		{
			global::DebugLogList.LogSkid("DRAIN received");
			this.Endommager(damage, withFX);
		}

		private void FinishSkidTransition()
		{
			this.CompleteSkidTransition();
		}

		private void ClearCentrage_ForFutureLoc()
		{
			Debug.Log("Skid - ClearCentrage_ForFutureLoc, wasSelected= " + this.linkedLGuide.IsSelected().ToString());
			if (this.linkedLGuide.IsSelected())
			{
				ProgramsF.GetAByOS<PrgVMap>(OSTarget.playerOS).StopCentrage();
			}
		}

		public void ExpulseMeduse()
		{
			this.expulseParticleSystem.Play();
			VarG.meduseFonction.RazClassique();
		}

		public void UseModule(SkidModule _module, bool _onOff)
		{
			if (_onOff)
			{
				_module.StartUsing();
				return;
			}
			_module.StopUsing();
		}

		public bool IsTimeLeft_BeforeFinalizationFail()
		{
			return ProgramsF.GetAByOS<PrgSkidDockingField>(OSTarget.playerOS).graph.finalizationCountdownUnit.timer != Vector4.zero;
		}

		/// <summary>
		/// True if the main seat or any nested sea vehicle has no driver. Null builds and failing
		/// driver checks are logged and skipped.
		/// </summary>
		public bool HasEmptyPilotPlace_OrEmptyNavskid()
		{
			if (!this.IsThereDriver())
			{
				return true;
			}
			foreach (LyokoGuide lyokoGuide in this.GetGuide().nestedLG)
			{
				if (lyokoGuide.vehicleProfile.IsSeaV())
				{
					SeaVehicle seaVehicle = lyokoGuide.vehicleProfile.build as SeaVehicle;
					if (seaVehicle == null)
					{
						MSG.AffCriticalInfo("sea vehicle (currentVehicleBuild) is null for its own lyokoguide named " + lyokoGuide.nom);
					}
					else
					{
						try
						{
							if (!seaVehicle.IsThereDriver())
							{
								return true;
							}
						}
						catch
						{
							MSG.AffCriticalInfo("error on " + lyokoGuide.nom + " isThereDriverTest");
						}
					}
				}
			}
			return false;
		}

		public float GetDockingFieldNormalized()
		{
			// Dividing 225 of life by a maximum of 225 gives 1. The maximum depends on what the
			// ship last docked to.
			return this.dockingFieldLife / Skidbladnir.maxDockingFieldLife;
		}

		/// <summary>
		/// Empty means no driver in the ship and none in any nested sea vehicle. Null builds are
		/// skipped.
		/// </summary>
		public bool IsFullyEmpty()
		{
			if (this.IsThereDriver())
			{
				return false;
			}
			foreach (LyokoGuide lyokoGuide in this.GetGuide().nestedLG)
			{
				if (lyokoGuide.vehicleProfile.IsSeaV())
				{
					SeaVehicle seaVehicle = lyokoGuide.vehicleProfile.build as SeaVehicle;
					if (seaVehicle == null)
					{
						MSG.AffCriticalInfo("sea vehicle (currentVehicleBuild) is null for its own lyokoguide named " + lyokoGuide.nom);
					}
					else if (seaVehicle.IsThereDriver())
					{
						return false;
					}
				}
			}
			return true;
		}

		public void CreateNavskid(string _nom)
		{
			// Nothing is created during a restart, with no linked guide, or when the named navskid
			// is mater.
			if (RAZ.restarting || this.linkedLGuide == null || Navskid.GetNavskidByName(_nom, false).IsMater())
			{
				return;
			}
			if (Navskid.GetNavskidByName(_nom, false).AskForEnergyAndSEND(true))
			{
				// The spawn position is the skid's local position, placed in the last registered
				// sector.
				LyokoGuide.Create(_nom, CRDManager.C(this.lastRegisteredSector, Skidbladnir.instance.linkedLGuide.transform.localPosition, false), 0, false, true, false, null, null);
			}
		}

		public bool WillDockingFieldReceiveDamage()
		{
			return (this.dockedType == SeaVehicleDockType.garageSkid || this.dockedType == SeaVehicleDockType.tower) && this.dockingFieldLife > 0f;
		}

		public void DockToTower(Tour t, bool autoOpenWindows = true, bool bypassDockingTest = false)
		{
			if (!bypassDockingTest && !t.CanSustainSkidDocking(true))
			{
				return;
			}
			// Tower docking caps the field at 225 and clamps any current life above that cap.
			Skidbladnir.maxDockingFieldLife = 225f;
			if (this.dockingFieldLife > 225f)
			{
				this.dockingFieldLife = 225f;
			}
			this.dockedType = SeaVehicleDockType.tower;
			this.towerTarget = t;
			VarG.garageSkid.OnDockingStatusChange();
			ProgramsF.GetA_SC<PrgSkidControl>().OnDockingStatusChange(this.dockedType);
			ProgramsF.GetA_SC<PrgSuperscan>().CheckSkidDockingStatus();
			if (autoOpenWindows)
			{
				ProgramsF.GetAByOS<PrgSkidTrans>(OSTarget.playerOS).OnDockingStatusChange(this.dockedType);
			}
			if (autoOpenWindows)
			{
				ProgramsF.GetAByOS<PrgSkidDockingField>(OSTarget.playerOS).OnDockingStatusChange(this.dockedType);
			}
			// Docking disables the tower's inhibitors, and closes their window if it was showing
			// this tower.
			if (this.towerTarget.inhibitorsActivated)
			{
				if (ProgramsF.GetA_SC<PrgInhibiteurs>().IsOpen(false) && ProgramsF.GetA_SC<PrgInhibiteurs>().t == t)
				{
					ProgramsF.GetA_SC<PrgInhibiteurs>().CloseWin(false);
				}
				this.towerTarget.DesactiverInhibiteurs();
			}
			this.linkedLGuide.VmapObject.GetComponent<Animator>().SetBool("isDockedToTower", true);
			this.linkedLGuide.DisableAI();
			this.linkedLGuide.VmapObject.GetComponent<SkidbladnirVmap>().OnDockingStatusChange(this.dockedType, false);
			this.CheckRefills();
			this.AutoDamageModuleCheck();
			this.CallAutoPilotAI();
			ProgramsF.GetAByOS<PrgReplikaFactoryMap>(OSTarget.playerOS).OnDockingStatusChange();
		}

		public int TestAddNewCommand(string _cmd)
		{
			// Matches the command against the module enum name or the translated name, after both
			// are stripped. The first match wins, and 0 means not found.
			foreach (SkidModule skidModule in this.skidModules)
			{
				if (MSG.StripString(skidModule.module.ToString()) == MSG.StripString(_cmd) || MSG.StripString(skidModule.GetTranslatedName()) == MSG.StripString(_cmd))
				{
					return this.TestAddNewCommand(skidModule.module);
				}
			}
			Debug.Log("COMMAND NOT FOUND " + _cmd);
			return 0;
		}

		/// <summary>
		/// Stops the hull and shield refill coroutines and kills the guide's tweens, so nothing
		/// keeps running across a restart.
		/// </summary>
		public void RAZ_FromRestart()
		{
			if (this.RefillHullCC != null)
			{
				base.StopCoroutine(Skidbladnir.instance.RefillHullCC);
				this.RefillHullCC = null;
			}
			if (this.RefillShieldCC != null)
			{
				base.StopCoroutine(Skidbladnir.instance.RefillShieldCC);
				this.RefillShieldCC = null;
			}
			if (Skidbladnir.instance.linkedLGuide)
			{
				Skidbladnir.instance.linkedLGuide.transform.DOKill();
			}
		}
	}
}
