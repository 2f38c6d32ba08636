/*
 * Handles part of the Skidbladnir vessel's behaviour: its reaction when its garage is destroyed,
 * leaving its current spot, docking checks, and stopping refills. It also keeps module build-order
 * and health bookkeeping, generates its build code, sets its heading, and updates replika
 * objectives when it changes sector. Most state lives on the class and its linkedLGuide.
 * Departures start through DoSkidTransition, and both the tween callback and the delay callback
 * finish the move through CompleteSkidTransition.
 */
using System;
using System.Linq;
using DG.Tweening;
using IFSCL.AbstractWorld;
using IFSCL.VirtualWorld;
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
		/// <summary>
		/// Acts only while the vessel is created. If it is docked to the garage and has power, it
		/// undocks and flies out; if undocking fails or there is no power, it is devirtualised as a
		/// kill. If it is undocked but still at the garage position with power, it just leaves.
		/// </summary>
		public void OnGarageSkidDestruction()
		{
			if (GetStatus() == VirtualBuildStatus.created)
			{
				if (IsKindaDockedToGarage())
				{
					if (rawPowerState == RawPowerState.PowerReceived && UnDock(false, false, true, false)) { DoSkidTransition(LgTransitions.skidLeavingGarage); }
					else Devirtualiser(DematerOriginType.KILL);
				}
				else
				{
					if (linkedLGuide.carthageProfile.cPos == CarthagePos.garageSkid && rawPowerState == RawPowerState.PowerReceived)
					{
						DoSkidTransition(LgTransitions.skidLeavingGarage);
					}
				}
			}
		}

		#region FUNC

		public override void OnHullOrShield_Change()
		{
			base.OnHullOrShield_Change();
			DebugLogList.LogSkid("OnHullOrShield_Changed");
			ProgramsF.GetA_SC<PrgSkidDockingField>().OnDockingField_Change(false);
			ProgramsF.GetA_SC<PrgSkidControl>().OnHullOrShield_Change(false);
			AutoDamageModuleCheck();
		}
		/// <summary>
		/// Returns false with no effect during a transition or while docked. Branch order matters:
		/// tower level wins over garage position, and being ready for either the hub or the world
		/// leads to the same rebalance transition.
		/// </summary>
		public bool TryLeaveCurrent()
		{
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
		/// <summary>
		/// fromDebug forces isAtTowerLevel so the dock can proceed. A tower ID of -1 means no tower
		/// is accessible, and then nothing happens.
		/// </summary>
		public void DockToNearestTower(bool fromDebug = false)
		{
			if (fromDebug) { isAtTowerLevel = true; }

			if (linkedLGuide.univID_accessibleTower != -1)
			{
				if (isAtTowerLevel)
				{
					DockToTower(Tour.GetByUnivID(linkedLGuide.univID_accessibleTower), true);
				}
			}
		}

		/// <summary>
		/// Clearing each handle after stopping it lets the null checks treat the refill as stopped
		/// later. DOKill(true) completes the guide's running tweens before killing them.
		/// </summary>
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
				instance.linkedLGuide.transform.DOKill(true);
			}
		}

		public override void SetShield_Hp(int _hp, bool direct)
		{
			DebugLogList.LogSkid("SetShield_Hp for " + nom + ": " + _hp.ToString());
			// The module damage range is reset only when the shield is set to exactly 100 and that
			// differs from the guide's SEA_SHIELD value.
			if (_hp != GetGuide().SEA_SHIELD && _hp == 100) { SetModuleDamageRange(); }
			base.SetShield_Hp(_hp, direct);
			AutoDamageModuleCheck();
		}

		public void EnterDigitalTrap(VmapDigitalTrap _trap)
		{
			inDigitalTrap = _trap;
			// Entering a trap drops the turbo helix speed target to zero and stops the module.
			if (turboHelix.inUse)
			{
				turboHelix.SetSpeedTarget(0f, false, true);
				UseModule(turboHelix, false);
			}
		}

		/// <summary>
		/// Walks skidModulesOrder in sequence. It returns 2 and marks the module ordered once
		/// reached, provided every earlier entry is already ordered. It returns 1 at the first
		/// earlier entry that is not ordered, and 0 if the module is absent. With order A,B,C and
		/// only A ordered, requesting C returns 1 at B, while requesting B returns 2.
		/// </summary>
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

		public bool IsDockedToGarage()
		{
			return IsDocked() && dockedType == SeaVehicleDockType.garageSkid;
		}

		/// <summary>
		/// The passed letters are overwritten with S and B. Integer Random.Range excludes its upper
		/// bound, so the numbers fall in 10–54 and 56–98. For example, 23 and 71 give "23s71b",
		/// split into "23s" and "71b".
		/// </summary>
		public override string GenerateBuildCode(string baseLetter1, string baseLetter2)
		{
			int firstNumber = UnityEngine.Random.Range(10, 55);
			int secondNumber = UnityEngine.Random.Range(56, 99);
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
				MSG.AffMultiple(MSG.GetSentence("skidSetCap").Replace("[CAPVALUE]", _cap.ToString()), OSTarget.SC, MSGcolor.blue);
			}
			// Only the Y angle carries the heading.
			capRotationTarget.Set(0f, _cap, 0f);
			SkidPanelManager.instance.UpdateCapRotationDisplay(true);
		}

		/// <summary>
		/// Returns the mean lifePercentage across modules; for 100, 50 and 0 that is 50. An empty
		/// array gives 0f/0, which is NaN.
		/// </summary>
		public float GetTotalModulesStatus()
		{
			int count = skidModules.Length;
			float total = 0f;
			foreach (SkidModule module in skidModules)
			{
				total += module.lifePercentage;
			}
			return total / count;
		}

		/// <summary>
		/// Leaving a replika sector for another sector notifies the replika parameters and
		/// OverVehicle before the base records the new sector.
		/// </summary>
		public override void SetLastRegisteredSector(Territoire _t)
		{
			if (lastRegisteredSector != null && lastRegisteredSector != _t && lastRegisteredSector.GetSuperc().IsReplika())
			{
				VarG.replikaParam.OnSkidLeaves();
				OverVehicle.OnSkidLeavingReplika();
			}
			base.SetLastRegisteredSector(_t);
			// Outside Story mode, returning to reseau while the remembered replika's SC isn't in
			// destruction clears the objective and the stored ID. Having no sector, or being in
			// Lyoko's SC, also clears them. Entering a replika with none of the three replika
			// objectives active adds the happening objective and remembers that world ID.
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

		/// <summary>
		/// True only when materialised in reseau, with either no transition or the automatic
		/// turn-to-Lyoko one, and not ready to enter the hub or a world.
		/// </summary>
		public bool IsAvailableForFreeRotation()
		{
			if (IsMater() && linkedLGuide.GetTerritoire() == VarG.reseau)
			{
				if (linkedLGuide.lgTransition == LgTransitions.skidAUTO_TurnToLyoko || linkedLGuide.lgTransition == LgTransitions.none)
				{
					return !IsReadyToEnterHubOrWorld();
				}
			}
			return false;
		}

		public bool IsLinked()
		{
			return IsDocked() && dockedType == SeaVehicleDockType.tower;
		}

		public float GetDockingFieldNormalized_CompareGARAGE()
		{
			return dockingFieldLife / maxDockingFieldLife_GARAGE;
		}

		/// <summary>
		/// Flying up requires tower level, no active transition, tower proximity and no current
		/// dock.
		/// </summary>
		public bool CanFlyUpFromTower()
		{
			return isAtTowerLevel && !linkedLGuide.IsInTransition() && linkedLGuide.towerProfile.HasTowerProximity() && dockedType == SeaVehicleDockType.none;
		}
		#endregion
	}
}
