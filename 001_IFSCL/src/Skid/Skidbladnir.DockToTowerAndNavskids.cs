/*
 * Handles the Skidbladnir's saving, module use, occupancy checks, docking to a tower, navskid
 * launches and restart cleanup. Most methods read state through linkedLGuide and its Vmap object.
 * They pass changes to programs fetched with ProgramsF.GetA_SC. When docking to a tower, the
 * docking-field cap, dockedType and towerTarget are set first, and only then are the listeners
 * notified, so they see the new docked state.
 */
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
		/// Saves every module before the base vehicle's own save runs.
		/// </summary>
		public override void SaveSubmits()
		{
			SkidModule[] array = this.skidModules;
			for (int i = 0; i < array.Length; i++)
			{
				array[i].Save();
			}
			base.SaveSubmits();
		}

		/// <summary>
		/// Starts the passage transition only when the guide is not mid-transition, the skid is
		/// undocked, there is no core passage proximity and the territory is carthage. Returns
		/// whether it started.
		/// </summary>
		public bool TryGoToPassage()
		{
			if (!this.linkedLGuide.IsInTransition() && !this.IsDocked() && !this.linkedLGuide.carthageProfile.HasCorePassageProximity() && this.linkedLGuide.GetTerritoire().tType == TerritoireType.carthage)
			{
				this.DoSkidTransition(LgTransitions.skidGoingToPassage);
				return true;
			}
			return false;
		}

		public void LockMainAxis()
		{
			// The flag makes locking one-shot, so repeat calls only refresh the models. Locking an
			// already damaged main axis costs 10 damage when HULL is above 50; HULL 60 triggers
			// it, HULL 50 does not.
			if (!this.mainAxisLocked)
			{
				this.mainAxisLocked = true;
				if (this.mainAxis.damaged && this.linkedLGuide.HULL > 50f)
				{
					this.Endommager(10f, true);
				}
				this.UseModule(this.mainAxis, true);
			}
			SkidModelManager.UpdateAllModels();
		}

		/// <summary>
		/// Returns true and does nothing unless the skid IsMater with the turbo helix in use.
		/// Otherwise it starts a relative rotation tween on the Vmap, picking one of two rotations
		/// by invertMove, and returns false.
		/// </summary>
		public bool Checkup_HybridFormsTabControl()
		{
			if (!this.IsMater() || !this.turboHelix.inUse)
			{
				return true;
			}
			if (this.invertMove)
			{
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

		/// <summary>
		/// The module's checkup runs first, so the Vmap refresh shows its result; the refresh is
		/// skipped when no guide is linked.
		/// </summary>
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
			// True while the docking-field program's finalization countdown timer is not the zero
			// vector.
			return ProgramsF.GetA_SC<PrgSkidDockingField>().graph.finalizationCountdownUnit.timer != Vector4.zero;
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
			// Centering is only stopped when the guide is selected.
			if (this.linkedLGuide.IsSelected())
			{
				ProgramsF.GetA_SC<PrgVMap>().StopCentrage();
			}
		}

		public void ExpulseMeduse()
		{
			this.expulseParticleSystem.Play();
			VarG.meduseFonction.RazClassique();
		}

		/// <summary>
		/// true starts the module, false stops it.
		/// </summary>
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
			return ProgramsF.GetA_SC<PrgSkidDockingField>().graph.finalizationCountdownUnit.timer != Vector4.zero;
		}

		/// <summary>
		/// True as soon as the skid or any nested sea vehicle has no driver. A null build or a
		/// throwing driver test is reported and skipped, so it counts as occupied.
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
			// With the tower cap of 225, a field life of 112.5 gives 0.5.
			return this.dockingFieldLife / Skidbladnir.maxDockingFieldLife;
		}

		/// <summary>
		/// True only when neither the skid nor any nested sea vehicle with a build has a driver.
		/// Null builds are reported and skipped.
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
			// Skipped during a restart, without a guide, or when the named navskid already
			// IsMater.
			if (RAZ.restarting || this.linkedLGuide == null || Navskid.GetNavskidByName(_nom, false).IsMater())
			{
				return;
			}
			// The guide is created only if the energy request succeeds. It is placed at the skid's
			// local position in lastRegisteredSector.
			if (Navskid.GetNavskidByName(_nom, false).AskForEnergyAndSEND(true))
			{
				LyokoGuide.Create(_nom, CRDManager.C(this.lastRegisteredSector, Skidbladnir.instance.linkedLGuide.transform.localPosition, false), 0, false, true, false, null, null);
			}
		}

		public bool WillDockingFieldReceiveDamage()
		{
			// Only garage or tower docking with positive field life takes damage.
			return (this.dockedType == SeaVehicleDockType.garageSkid || this.dockedType == SeaVehicleDockType.tower) && this.dockingFieldLife > 0f;
		}

		public void DockToTower(Tour t, bool autoOpenWindows = true, bool bypassDockingTest = false)
		{
			// Unless bypassed, the tower must accept the docking, or nothing changes.
			if (!bypassDockingTest && !t.CanSustainSkidDocking(true))
			{
				return;
			}
			// Lowers the cap and clamps current life to it. A life of 300 becomes 225, so the
			// normalized value is 1.
			Skidbladnir.maxDockingFieldLife = 225f;
			if (this.dockingFieldLife > 225f)
			{
				this.dockingFieldLife = 225f;
			}
			// Set before the notifications below, which receive dockedType.
			this.dockedType = SeaVehicleDockType.tower;
			this.towerTarget = t;
			VarG.garageSkid.OnDockingStatusChange();
			ProgramsF.GetA_SC<PrgSkidControl>().OnDockingStatusChange(this.dockedType);
			ProgramsF.GetA_SC<PrgSuperscan>().CheckSkidDockingStatus();
			if (autoOpenWindows)
			{
				ProgramsF.GetA_SC<PrgSkidTrans>().OnDockingStatusChange(this.dockedType);
			}
			if (autoOpenWindows)
			{
				ProgramsF.GetA_SC<PrgSkidDockingField>().OnDockingStatusChange(this.dockedType);
			}
			// A tower with active inhibitors has them deactivated. The inhibitor window is closed
			// first if it shows this tower.
			if (this.towerTarget.inhibitorsActivated)
			{
				if (ProgramsF.GetA_SC<PrgInhibiteurs>().IsOpen(false) && ProgramsF.GetA_SC<PrgInhibiteurs>().t == t)
				{
					ProgramsF.GetA_SC<PrgInhibiteurs>().CloseWin(false);
				}
				this.towerTarget.DesactiverInhibiteurs();
			}
			// The Vmap animator and view switch to the docked state. Refills, the module damage
			// check and the autopilot then run with the new state.
			this.linkedLGuide.VmapObject.GetComponent<Animator>().SetBool("isDockedToTower", true);
			this.linkedLGuide.DisableAI();
			this.linkedLGuide.VmapObject.GetComponent<SkidbladnirVmap>().OnDockingStatusChange(this.dockedType, false);
			this.CheckRefills();
			this.AutoDamageModuleCheck();
			this.CallAutoPilotAI();
			ProgramsF.GetA_SC<PrgReplikaFactoryMap>().OnDockingStatusChange();
		}

		public void RAZ_FromRestart()
		{
			// Both refill coroutines are stopped and their handles cleared, then tweens on the
			// guide transform are killed.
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
