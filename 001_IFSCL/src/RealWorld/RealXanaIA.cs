/*
 * Runs one hostile real-world creature and keeps a shared registry of all of them in listeIA. Each
 * Initialize variant links the creature to a tower attack and a real unit, registers it once,
 * picks a creatureType from the unit's character, runs an appear routine and starts the main
 * coroutine held in iaCC. Action setters may start a second coroutine held in seekToAttackCC, and
 * OnEnable and the resume methods restart whichever of the two had been started. Charge ticks
 * raise currentAtkCharge toward currentAtkChargeMax, then strike the player and notify linkedAtk.
 * Teardown methods check the restart flags, set elevator, lab and scanner states, and then destroy
 * the object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.RealWorld
{
	public partial class RealXanaIA : MonoBehaviour
	{
		/// <summary>
		/// Must run before any tick, strike or teardown, because it assigns linkedAtk and
		/// realUnitLink, which they all use. The Contains guard keeps listeIA free of duplicates if
		/// the creature is initialized twice.
		/// </summary>
		public void InitializeTiplize(TowerAttack _atk, RealGuide rg)
		{
			DebugLogList.LogXanaATK("REBOOT/ CloseDo = " + base.gameObject.name);
			this.linkedAtk = _atk;
			this.realUnitLink = rg.realUnit;
			this.chosenTargets = new List<GameObject>();
			if (!RealXanaIA.listeIA.Contains(this))
			{
				RealXanaIA.listeIA.Add(this);
			}
			// Mapping: xana_minerOMP_r1 gives none, xana_tiplize gives giant,
			// xana_swarm_tiplize_r4 gives swarm, and any other character gives human.
			CharacterBase character = this.realUnitLink.character;
			if (character == CharacterBase.xana_minerOMP_r1)
			{
				this.creatureType = CreatureType.none;
			}
			else if (character == CharacterBase.xana_tiplize)
			{
				this.creatureType = CreatureType.giant;
			}
			else if (character != CharacterBase.xana_swarm_tiplize_r4)
			{
				this.creatureType = CreatureType.human;
			}
			else
			{
				this.creatureType = CreatureType.swarm;
			}
			// DoFirstAppear runs before the main coroutine starts, so the loop begins with a zero
			// charge and linkedAtk has already received its appear call.
			this.DoFirstAppear();
			// A null lookup result is only logged. The coroutine below still starts.
			if (LocConfig.__BB_OBFUSCATOR_55(this.realUnitLink.GetLocation(true), true) == null)
			{
				DebugLogList.LogXanaATK("" + this.realUnitLink.GetLocation(false) + " but CONTAINER not found");
			}
			// The handle is kept so that Withdraw, OnPlayerDead and OnEnable can stop or restart
			// this loop.
			this.iaCC = base.StartCoroutine(this.__BB_OBFUSCATOR_109());
		}

		public void InitializeNrvMiner(TowerAttack _atk, RealGuide rg)
		{
			DebugLogList.LogXanaATK(" " + base.gameObject.name);
			this.linkedAtk = _atk;
			this.realUnitLink = rg.realUnit;
			this.chosenTargets = new List<GameObject>();
			if (!RealXanaIA.listeIA.Contains(this))
			{
				RealXanaIA.listeIA.Add(this);
			}
			CharacterBase character = this.realUnitLink.character;
			// Mapping: xana_minerNRV_r2 gives bigSwarm, xana_minerNRV_r3 and xana_minerNRV_r4 both
			// give human, and any other character gives none.
			if (character == CharacterBase.xana_minerNRV_r2)
			{
				this.creatureType = CreatureType.bigSwarm;
			}
			else if (character == CharacterBase.xana_minerNRV_r3)
			{
				this.creatureType = CreatureType.human;
			}
			else if (character != CharacterBase.xana_minerNRV_r4)
			{
				this.creatureType = CreatureType.none;
			}
			else
			{
				this.creatureType = CreatureType.human;
			}
			this.DoFirstAppear();
			// This variant looks up GetLocation(false), while the Tiplize variant passes true.
			if (LocConfig.__BB_OBFUSCATOR_45(this.realUnitLink.GetLocation(false), true) == null)
			{
				DebugLogList.LogXanaATK(string.Concat(new string[]
				{
					"fpsVCam_ClippingDistance ",
					this.realUnitLink.GetLocation(true).ToString(),
					"query_blankCD"
				}));
			}
			this.iaCC = base.StartCoroutine(this.__BB_OBFUSCATOR_26());
		}

		public void InitializeSissurion(TowerAttack _atk, RealGuide rg)
		{
			DebugLogList.LogXanaATK(" setStatus to: " + base.gameObject.name);
			this.linkedAtk = _atk;
			this.realUnitLink = rg.realUnit;
			this.chosenTargets = new List<GameObject>();
			if (!RealXanaIA.listeIA.Contains(this))
			{
				RealXanaIA.listeIA.Add(this);
			}
			CharacterBase character = this.realUnitLink.character;
			// Mapping: e1m1 gives flying, e1m2 gives bigSwarm, e1m3 gives giant, and any other
			// character gives human.
			if (character == CharacterBase.xana_sissurion_e1m1)
			{
				this.creatureType = CreatureType.flying;
			}
			else if (character == CharacterBase.xana_sissurion_e1m2)
			{
				this.creatureType = CreatureType.bigSwarm;
			}
			else if (character != CharacterBase.xana_sissurion_e1m3)
			{
				this.creatureType = CreatureType.human;
			}
			else
			{
				this.creatureType = CreatureType.giant;
			}
			// ReappearWithCharge starts the charge at 1 instead of 0, so with the default maximum
			// of 5 the first strike comes one tick sooner than after DoFirstAppear.
			this.ReappearWithCharge();
			if (LocConfig.__BB_OBFUSCATOR_6(this.realUnitLink.GetLocation(true), true) == null)
			{
				DebugLogList.LogXanaATK("<color=#28FF00FF>" + this.realUnitLink.GetLocation(false).ToString() + "incompatibleBuild");
			}
			this.iaCC = base.StartCoroutine(this.__BB_OBFUSCATOR_26());
		}

		public void InitializeRank4(TowerAttack _atk, RealGuide rg)
		{
			DebugLogList.LogXanaATK("instance is NULL" + base.gameObject.name);
			this.linkedAtk = _atk;
			this.realUnitLink = rg.realUnit;
			this.chosenTargets = new List<GameObject>();
			if (!RealXanaIA.listeIA.Contains(this))
			{
				RealXanaIA.listeIA.Add(this);
			}
			CharacterBase character = this.realUnitLink.character;
			// Mapping: xana_kolossus_itsu_r4 gives bigSwarm, xana_oculus_dragons_r4 gives flying,
			// xana_sissurion_r4 gives sphere, and any other character gives human.
			if (character == CharacterBase.xana_kolossus_itsu_r4)
			{
				this.creatureType = CreatureType.bigSwarm;
			}
			else if (character == CharacterBase.xana_oculus_dragons_r4)
			{
				this.creatureType = CreatureType.flying;
			}
			else if (character != CharacterBase.xana_sissurion_r4)
			{
				this.creatureType = CreatureType.human;
			}
			else
			{
				this.creatureType = CreatureType.sphere;
			}
			// ReappearSilently also starts the charge at 1, but it notifies linkedAtk through a
			// different method than ReappearWithCharge.
			this.ReappearSilently();
			if (LocConfig.__BB_OBFUSCATOR_55(this.realUnitLink.GetLocation(true), true) == null)
			{
				DebugLogList.LogXanaATK("initP3" + this.realUnitLink.GetLocation(false).ToString() + "seaVehicleName: ");
			}
			this.iaCC = base.StartCoroutine(this.__BB_OBFUSCATOR_26());
		}

		private bool CanWaitForever()
		{
			return true;
		}

		private bool CanWaitForElevator()
		{
			return false;
		}

		public void UpdatePlayerInRange()
		{
			// A missing unit is only logged. Execution continues into the checks below, which read
			// realUnitLink.
			if (this.realUnitLink == null)
			{
				Debug.LogError("foret");
			}
			// Within range the result depends on location. A player in the creature's own location
			// gives false, and a player elsewhere gives true unless both bounding-box tests pass.
			// Beyond the distance the result is always false.
			if (Vector3.Distance(base.transform.position, RealPlayerParametersV2.instance.gameObject.transform.position) < this.distance)
			{
				// This compares location values, not positions, so a nearby player in the same
				// location never sets the flag.
				if (RealPlayerParametersV2.instance.GetLocationCached() == this.realUnitLink.GetLocation(false))
				{
					this.hasPlayerInRange = false;
					DebugLogList.LogXanaATK("weaver");
					return;
				}
				DebugLogList.LogXanaATK(string.Concat(new string[]
				{
					"journalTaldalorActions_displayFiles",
					RealPlayerParametersV2.instance.GetLocationCached().ToString(),
					"w",
					this.realUnitLink.GetLocation(false).ToString(),
					"sugarbird"
				}));
				// The flag is cleared only when both bounding-box tests pass, one on the player's
				// position and one on the creature's position.
				if (LocationBoundingBox.__BB_OBFUSCATOR_101(RealPlayerParametersV2.instance.transform.position) && LocationBoundingBox.__BB_OBFUSCATOR_13(base.transform.position))
				{
					this.hasPlayerInRange = false;
					DebugLogList.LogXanaATK("");
					return;
				}
				this.hasPlayerInRange = true;
				DebugLogList.LogXanaATK("[X]");
				return;
			}
			else
			{
				// Past the distance threshold (30 by default) the flag is cleared.
				DebugLogList.LogXanaATK("skidbladnir" + Vector3.Distance(base.transform.position, RealPlayerParametersV2.instance.gameObject.transform.position).ToString());
				this.hasPlayerInRange = false;
				return;
			}
		}

		private void CompleteDestruction()
		{
			// While RAZ.restarting is set or GameScene.initEnd is false, the method returns
			// without changing lab state or destroying the object.
			if (RAZ.restarting || !GameScene.initEnd)
			{
				return;
			}
			Elevator3D.XanaHack(false);
			LabLocManager.instance.ElectrifyLadder(false);
			Elevator3D.Instance.SetUnderXanaPressure(false, true);
			LabLocManager.instance.ElectrifyHatch(false);
			ScannerLocManager.Instance.ElectrifyLadder(false);
			// Destroy is only called in play mode, so in the editor the object stays.
			if (Application.isPlaying)
			{
				UnityEngine.Object.Destroy(base.gameObject);
			}
		}

		/// <summary>
		/// Same guard and destroy as CompleteDestruction, but it releases elevator pressure with a
		/// different set of lab and scanner calls.
		/// </summary>
		private void ReleaseLabAndDestroy()
		{
			if (RAZ.restarting || !GameScene.initEnd)
			{
				return;
			}
			Elevator3D.__BB_OBFUSCATOR_13(true);
			LabLocManager.instance.__BB_OBFUSCATOR_20(false);
			Elevator3D.Instance.SetUnderXanaPressure(false, true);
			LabLocManager.instance.__BB_OBFUSCATOR_35(true);
			ScannerLocManager.Instance.__BB_OBFUSCATOR_25(false);
			if (Application.isPlaying)
			{
				UnityEngine.Object.Destroy(base.gameObject);
			}
		}

		/// <summary>
		/// This teardown leaves the elevator under pressure (SetUnderXanaPressure(true, true)).
		/// Withdraw uses it when the object is inactive.
		/// </summary>
		private void PressureLabAndDestroy()
		{
			if (RAZ.restarting || !GameScene.initEnd)
			{
				return;
			}
			Elevator3D.__BB_OBFUSCATOR_13(true);
			LabLocManager.instance.__BB_OBFUSCATOR_44(false);
			Elevator3D.Instance.SetUnderXanaPressure(true, true);
			LabLocManager.instance.__BB_OBFUSCATOR_35(false);
			ScannerLocManager.Instance.__BB_OBFUSCATOR_40(true);
			if (Application.isPlaying)
			{
				UnityEngine.Object.Destroy(base.gameObject);
			}
		}

		/// <summary>
		/// This teardown calls SetUnderXanaPressure(false, false), unlike the other teardowns,
		/// which pass true as the second argument.
		/// </summary>
		private void ElectrifyLabAndDestroy()
		{
			if (RAZ.restarting || !GameScene.initEnd)
			{
				return;
			}
			Elevator3D.__BB_OBFUSCATOR_13(true);
			LabLocManager.instance.__BB_OBFUSCATOR_20(true);
			Elevator3D.Instance.SetUnderXanaPressure(false, false);
			LabLocManager.instance.__BB_OBFUSCATOR_21(true);
			ScannerLocManager.Instance.__BB_OBFUSCATOR_40(true);
			if (Application.isPlaying)
			{
				UnityEngine.Object.Destroy(base.gameObject);
			}
		}

		public void Withdraw()
		{
			// During a restart, Withdraw only stops the running coroutines. The action, lab state
			// and object are left as they are.
			if (RAZ.restarting)
			{
				if (this.iaCC != null)
				{
					base.StopCoroutine(this.iaCC);
				}
				if (this.seekToAttackCC != null)
				{
					base.StopCoroutine(this.seekToAttackCC);
					return;
				}
			}
			else
			{
				// APPEAR is not SEEK_TO_ATTACK, so this call only assigns currentAction and starts
				// no seek coroutine.
				this.SetCurrentActionFromRestart(CreatureAction.APPEAR);
				if (this.seekToAttackCC != null)
				{
					base.StopCoroutine(this.seekToAttackCC);
				}
				// An inactive GameObject cannot run coroutines. In that case the withdrawal skips
				// any animation step and tears down at once.
				if (base.gameObject.activeSelf)
				{
					base.StartCoroutine(this.__BB_OBFUSCATOR_80());
					return;
				}
				this.PressureLabAndDestroy();
			}
		}

		public void OnTowerDeactivated()
		{
			this.DoDestroy();
		}

		/// <summary>
		/// The result has a floor of 563. For example, in-range APPEAR_SLOW creatures with charges
		/// 600 and 700 give 700, while charges of 5 alone give 563. The uint charge is compared as
		/// a float.
		/// </summary>
		public static float GetMaxSlowAppearCharge()
		{
			float num = 563f;
			foreach (RealXanaIA realXanaIA in RealXanaIA.listeIA)
			{
				if (realXanaIA.hasPlayerInRange && realXanaIA.currentAction == CreatureAction.APPEAR_SLOW && realXanaIA.currentAtkCharge > num)
				{
					num = realXanaIA.currentAtkCharge;
				}
			}
			return num;
		}

		/// <summary>
		/// Same scan as GetMaxSlowAppearCharge, but it filters on SEEK_TO_ATTACK and uses a floor
		/// of 301.
		/// </summary>
		public static float GetMaxSeekCharge()
		{
			float num = 301f;
			foreach (RealXanaIA realXanaIA in RealXanaIA.listeIA)
			{
				if (realXanaIA.hasPlayerInRange && realXanaIA.currentAction == CreatureAction.SEEK_TO_ATTACK && realXanaIA.currentAtkCharge > num)
				{
					num = realXanaIA.currentAtkCharge;
				}
			}
			return num;
		}

		/// <summary>
		/// Uses the same filter as GetMaxSeekCharge but a floor of 0. It returns 0 when no in-range
		/// seeking creature has a positive charge, and otherwise the highest such charge.
		/// </summary>
		public static float IsPlayerUnderThreat()
		{
			float num = 0f;
			foreach (RealXanaIA realXanaIA in RealXanaIA.listeIA)
			{
				if (realXanaIA.hasPlayerInRange && realXanaIA.currentAction == CreatureAction.SEEK_TO_ATTACK && realXanaIA.currentAtkCharge > num)
				{
					num = realXanaIA.currentAtkCharge;
				}
			}
			return num;
		}

		public void Initialize(TowerAttack _atk, RealGuide rg)
		{
			DebugLogList.LogXanaATK("new XANA AI" + base.gameObject.name);
			this.linkedAtk = _atk;
			this.realUnitLink = rg.realUnit;
			this.chosenTargets = new List<GameObject>();
			if (!RealXanaIA.listeIA.Contains(this))
			{
				RealXanaIA.listeIA.Add(this);
			}
			// Mapping: xana_sphere gives sphere, xana_krabe gives monster, xana_swarm gives swarm,
			// and any other character gives human.
			switch (this.realUnitLink.character)
			{
			case CharacterBase.xana_sphere:
				this.creatureType = CreatureType.sphere;
				break;
			case CharacterBase.xana_krabe:
				this.creatureType = CreatureType.monster;
				break;
			case CharacterBase.xana_swarm:
				this.creatureType = CreatureType.swarm;
				break;
			default:
				this.creatureType = CreatureType.human;
				break;
			}
			this.DoFirstAppear();
			if (LocConfig.Get(this.realUnitLink.GetLocation(false), true) == null)
			{
				DebugLogList.LogXanaATK("location " + this.realUnitLink.GetLocation(false).ToString() + " n'est pas une loc réelle (ou chargée), on téléporte dans le buffer");
			}
			// The main loop here is IA_Step, while the Tiplize variant starts its own coroutine.
			this.iaCC = base.StartCoroutine(this.IA_Step());
		}

		/// <summary>
		/// Unity stops coroutines when a GameObject is disabled. A non-null handle records that a
		/// loop had been started, and re-enabling restarts IA_Step and SeekToAttackEnd from the
		/// beginning. The new handles are not written back to the fields.
		/// </summary>
		private void OnEnable()
		{
			if (this.iaCC != null)
			{
				base.StopCoroutine(this.iaCC);
				base.StartCoroutine(this.IA_Step());
			}
			if (this.seekToAttackCC != null)
			{
				base.StopCoroutine(this.seekToAttackCC);
				base.StartCoroutine(this.SeekToAttackEnd());
			}
		}

		private void ResumeCoroutines()
		{
			if (this.iaCC != null)
			{
				base.StopCoroutine(this.iaCC);
				base.StartCoroutine(this.IA_Step());
			}
			if (this.seekToAttackCC != null)
			{
				base.StopCoroutine(this.seekToAttackCC);
				base.StartCoroutine(this.__BB_OBFUSCATOR_98());
			}
		}

		private void ResumeCoroutinesFromStart()
		{
			if (this.iaCC != null)
			{
				base.StopCoroutine(this.iaCC);
				base.StartCoroutine(this.__BB_OBFUSCATOR_109());
			}
			if (this.seekToAttackCC != null)
			{
				base.StopCoroutine(this.seekToAttackCC);
				base.StartCoroutine(SeekToAttackEnd());
			}
		}

		/// <summary>
		/// Mirrors Withdraw: it only stops coroutines during a restart. Otherwise it sets NONE and
		/// either runs a coroutine or, when the object is inactive, calls CompleteDestruction.
		/// </summary>
		public void OnPlayerDead()
		{
			if (RAZ.restarting)
			{
				if (this.iaCC != null)
				{
					base.StopCoroutine(this.iaCC);
				}
				if (this.seekToAttackCC != null)
				{
					base.StopCoroutine(this.seekToAttackCC);
					return;
				}
			}
			else
			{
				this.SetCurrentActionFromRestart(CreatureAction.NONE);
				if (this.seekToAttackCC != null)
				{
					base.StopCoroutine(this.seekToAttackCC);
				}
				if (base.gameObject.activeSelf)
				{
					base.StartCoroutine(this.__BB_OBFUSCATOR_107());
					return;
				}
				this.CompleteDestruction();
			}
		}

		public void TargetPlayerFromHub()
		{
			DebugLogList.LogXanaATK("cannot find randomReplika (no any discovered found), fallback to teleporting skid to random hub");
			// Only mines and taxi take the elevator-dependent path. Any other property teleports
			// by a name built from the property's string.
			LocationProperty locationProperty = RealPlayerParametersV2.instance.__BB_OBFUSCATOR_90();
			switch (locationProperty)
			{
			case LocationProperty.mines:
			case LocationProperty.taxi:
				if (locationProperty == LocationProperty.iceberg)
				{
					if (!Elevator3D.Instance.IsAt(1))
					{
						Elevator3D.Instance.StackNewMoveCall(0, false, false);
					}
				}
				else if (locationProperty == LocationProperty.replika)
				{
					if (!Elevator3D.Instance.IsAt(4))
					{
						Elevator3D.Instance.StackNewMoveCall(4, false, false);
					}
				}
				else if (locationProperty == LocationProperty.iceberg)
				{
					if (!Elevator3D.Instance.IsAt(1))
					{
						Elevator3D.Instance.StackNewMoveCall(2, true, true);
					}
				}
				else
				{
					Debug.LogError("CUMAE");
				}
				// The unit goes to the player's location only when the elevator is open or almost
				// open. Otherwise it waits in Buffer1.
				if (Elevator3D.Instance.IsOpenedOrAlmost())
				{
					this.realUnitLink.RealTeleport("");
					this.realUnitLink.SetLocationProperty(locationProperty, true);
				}
				else
				{
					this.realUnitLink.RealTeleport_LocOrBuffer(LocationProperty.Buffer1);
				}
				break;
			default:
				this.realUnitLink.RealTeleport("petrochim" + locationProperty.ToString());
				break;
			}
			base.StartCoroutine(this.__BB_OBFUSCATOR_2());
			// The Contains check keeps the player in chosenTargets only once across repeated
			// calls. ResetToBuffer empties the list again.
			if (!this.chosenTargets.Contains(RealPlayerParametersV2.instance.gameObject))
			{
				this.chosenTargets.Add(RealPlayerParametersV2.instance.gameObject);
			}
		}

		public void SelectPlayerAsTarget()
		{
			DebugLogList.LogXanaATK("tv presenter is null");
			LocationProperty locationProperty = RealPlayerParametersV2.instance.__BB_OBFUSCATOR_105();
			// survivalShore, iceberg and mines take the elevator-dependent path. Other properties
			// teleport by a name built from the property.
			if (locationProperty == LocationProperty.survivalShore || locationProperty == LocationProperty.iceberg || locationProperty == LocationProperty.mines)
			{
				if (locationProperty == LocationProperty.taxi)
				{
					if (!Elevator3D.Instance.IsAt(0))
					{
						Elevator3D.Instance.StackNewMoveCall(0, false, true);
					}
				}
				else if (locationProperty == LocationProperty.replika)
				{
					if (!Elevator3D.Instance.IsAt(2))
					{
						Elevator3D.Instance.StackNewMoveCall(5, true, false);
					}
				}
				else if (locationProperty == LocationProperty.taxi)
				{
					if (!Elevator3D.Instance.IsAt(6))
					{
						Elevator3D.Instance.StackNewMoveCall(5, false, false);
					}
				}
				else
				{
					Debug.LogError("multiagent_onVirt");
				}
				// When the elevator is not open or almost open, the unit is parked through
				// RealTeleport_LocOrBuffer with IceBerg.
				if (Elevator3D.Instance.IsOpenedOrAlmost())
				{
					this.realUnitLink.RealTeleport("tour");
					this.realUnitLink.SetLocationProperty(locationProperty, false);
				}
				else
				{
					this.realUnitLink.RealTeleport_LocOrBuffer(LocationProperty.IceBerg);
				}
			}
			else
			{
				this.realUnitLink.RealTeleport(" " + locationProperty.ToString());
			}
			base.StartCoroutine(this.__BB_OBFUSCATOR_27());
			if (!this.chosenTargets.Contains(RealPlayerParametersV2.instance.gameObject))
			{
				this.chosenTargets.Add(RealPlayerParametersV2.instance.gameObject);
			}
		}

		public void Proceed()
		{
			this.__BB_OBFUSCATOR_24();
		}

		public void Hold()
		{
		}

		public void SetCurrentAction(CreatureAction _creatureAction)
		{
			// Only a change into SEEK_TO_ATTACK from another action resets the tick, reactivates
			// the object and restarts SeekToAttackEnd. Setting SEEK_TO_ATTACK again while already
			// seeking only reassigns the action.
			if (_creatureAction == CreatureAction.SEEK_TO_ATTACK && this.currentAction != CreatureAction.SEEK_TO_ATTACK)
			{
				this.currentAction = _creatureAction;
				DebugLogList.LogXanaATK("realXanaAI : setAction " + _creatureAction.ToString());
				this.seekToAttackTick = 0;
				// The old seek coroutine is stopped first so that only one runs.
				if (this.seekToAttackCC != null)
				{
					base.StopCoroutine(this.seekToAttackCC);
				}
				// The object must be active before StartCoroutine. Otherwise Unity refuses to
				// start the coroutine.
				base.gameObject.SetActive(true);
				this.seekToAttackCC = base.StartCoroutine(this.SeekToAttackEnd());
				return;
			}
			this.currentAction = _creatureAction;
			DebugLogList.LogXanaATK("realXanaAI : setAction " + _creatureAction.ToString());
		}

		public void SetCurrentActionFromRestart(CreatureAction _creatureAction)
		{
			// Unlike SetCurrentAction, the seek coroutine restarts even when the creature is
			// already seeking. It is skipped only when the current action is WAIT_NEXT_ASSAULT,
			// and the tick starts at 1.
			if (_creatureAction == CreatureAction.SEEK_TO_ATTACK && this.currentAction != CreatureAction.WAIT_NEXT_ASSAULT)
			{
				this.currentAction = _creatureAction;
				DebugLogList.LogXanaATK("Pupitre RAZ_FromRestart Start" + _creatureAction.ToString());
				this.seekToAttackTick = 1;
				if (this.seekToAttackCC != null)
				{
					base.StopCoroutine(this.seekToAttackCC);
				}
				base.gameObject.SetActive(true);
				this.seekToAttackCC = base.StartCoroutine(this.__BB_OBFUSCATOR_103());
				return;
			}
			this.currentAction = _creatureAction;
			DebugLogList.LogXanaATK("item of UUID " + _creatureAction.ToString());
		}

		public void SetCurrentActionHidden(CreatureAction _creatureAction)
		{
			// CHARGE_ATTACK starts the seek coroutine unless the current action is NONE. Any other
			// action is only assigned.
			if (_creatureAction == CreatureAction.CHARGE_ATTACK && this.currentAction != CreatureAction.NONE)
			{
				this.currentAction = _creatureAction;
				DebugLogList.LogXanaATK("endAnimAppearText " + _creatureAction.ToString());
				this.seekToAttackTick = 0;
				if (this.seekToAttackCC != null)
				{
					base.StopCoroutine(this.seekToAttackCC);
				}
				base.gameObject.SetActive(true);
				this.seekToAttackCC = base.StartCoroutine(this.__BB_OBFUSCATOR_98());
				return;
			}
			this.currentAction = _creatureAction;
			DebugLogList.LogXanaATK("stop" + _creatureAction.ToString());
		}

		public void TryForceDoor(FactoryDoorController _doorBeingForced)
		{
			// The early return stops a second call from pressuring the elevator again and starting
			// a second door-forcing coroutine.
			if (this.currentAction == CreatureAction.FORCE_DOOR)
			{
				return;
			}
			DebugLogList.LogXanaATK("TryForceDoor");
			this.doorBeingForced = _doorBeingForced;
			// FORCE_DOOR is not SEEK_TO_ATTACK, so SetCurrentAction only assigns the action. The
			// door coroutine below is not kept in a field.
			this.SetCurrentAction(CreatureAction.FORCE_DOOR);
			Elevator3D.Instance.SetUnderXanaPressure(true, true);
			LabLocManager.instance.ElectrifyLadder(true);
			base.StartCoroutine(this.OnTickForceDoor());
		}

		public void HideInBuffer()
		{
			DebugLogList.LogXanaATK("");
			// Clearing hasPlayerInRange after parking makes the static charge scans skip this
			// creature until UpdatePlayerInRange runs again.
			this.realUnitLink.RealTeleport_LocOrBuffer(LocationProperty.xanaBuffer);
			if (this.realUnitLink.realGuide != null)
			{
				this.realUnitLink.realGuide.gameObject.SetActive(false);
			}
			this.hasPlayerInRange = false;
		}

		public void Unregister()
		{
			// This removes registrations only and does not destroy anything. It reads
			// realUnitLink.realGuide, so realUnitLink must be set.
			RealUnit.listeRu.Remove(this.realUnitLink);
			RealGuide.liste.Remove(this.realUnitLink.realGuide);
			RealXanaIA.listeIA.Remove(this);
		}

		public void UnregisterUnit()
		{
			RealUnit.listeRu.Remove(this.realUnitLink);
			RealGuide.liste.Remove(this.realUnitLink.realGuide);
			RealXanaIA.listeIA.Remove(this);
		}

		public void UnregisterGuide()
		{
			RealUnit.listeRu.Remove(this.realUnitLink);
			RealGuide.liste.Remove(this.realUnitLink.realGuide);
			RealXanaIA.listeIA.Remove(this);
		}

		public void ChargeTick()
		{
			// With the default maximum of 5, a charge starting at 0 strikes on the fifth tick.
			// StrikePlayerAndReset then sets it back to 0, so every later strike also takes five
			// ticks.
			this.currentAtkCharge++;
			if (this.currentAtkCharge >= this.currentAtkChargeMax)
			{
				this.StrikePlayerAndReset();
			}
		}

		public void ChargeTickStrong()
		{
			// StrikePlayer sets the charge to 1, so after the first strike each later strike takes
			// four ticks (1 to 5) with the default maximum.
			this.currentAtkCharge++;
			if (this.currentAtkCharge >= this.currentAtkChargeMax)
			{
				this.StrikePlayer();
			}
		}

		public void ChargeTickIdle()
		{
			this.currentAtkCharge += 0U;
			if (this.currentAtkCharge >= this.currentAtkChargeMax)
			{
				this.ReleaseChargedAttack();
			}
		}

		public void StrikePlayerLight()
		{
			// Resets to 1 instead of 0, and uses a different player method than StrikePlayer. Each
			// strike variant ends by notifying linkedAtk.
			this.currentAtkCharge = 1U;
			RealPlayerParametersV2.instance.__BB_OBFUSCATOR_50(base.gameObject);
			this.linkedAtk.__BB_OBFUSCATOR_41();
		}

		public void StrikePlayerAndReset()
		{
			this.currentAtkCharge = 0U;
			RealPlayerParametersV2.instance.__BB_OBFUSCATOR_60(base.gameObject);
			this.linkedAtk.__BB_OBFUSCATOR_41();
		}

		public void StrikePlayer()
		{
			this.currentAtkCharge = 1U;
			RealPlayerParametersV2.instance.ReceiveAttack(base.gameObject);
			this.linkedAtk.__BB_OBFUSCATOR_41();
		}

		public void ReappearWithCharge()
		{
			// The three reappear variants differ only in the starting charge (1, 1, 0) and in
			// which member of the creature and linkedAtk they call.
			this.currentAtkCharge = 1U;
			this.__BB_OBFUSCATOR_59();
			this.linkedAtk.__BB_OBFUSCATOR_18();
		}

		public void ReappearSilently()
		{
			this.currentAtkCharge = 1U;
			this.__BB_OBFUSCATOR_59();
			this.linkedAtk.__BB_OBFUSCATOR_15();
		}

		public void ReappearFresh()
		{
			this.currentAtkCharge = 0U;
			this.__BB_OBFUSCATOR_74();
			this.linkedAtk.__BB_OBFUSCATOR_42();
		}

		public void DoFirstAppear()
		{
			// DoFirstAppear is the variant that the Tiplize, NrvMiner and base initializers call.
			// It zeroes the charge before telling linkedAtk.
			this.currentAtkCharge = 0U;
			this.TeleportAway();
			this.linkedAtk.OnAppearWithWait();
		}

		public void Deactivate()
		{
			this.OnPlayerDead();
		}

		public void ResetToBuffer()
		{
			// Clearing chosenTargets lets the next targeting call add the player again.
			this.TeleportBuffer();
			this.chosenTargets.Clear();
			LabLocManager.instance.__BB_OBFUSCATOR_54(true);
			Elevator3D.Instance.SetUnderXanaPressure(true, true);
			LabLocManager.instance.__BB_OBFUSCATOR_35(true);
			ScannerLocManager.Instance.__BB_OBFUSCATOR_30(false);
			Elevator3D.__BB_OBFUSCATOR_13(false);
			Elevator3D.Instance.DoUnLock(true);
		}

		public static void Raz_FromRestart()
		{
			// Clearing the list does not destroy any creature objects. Creatures that are still
			// alive drop out of the static scans until they are initialized again.
			RealXanaIA.listeIA.Clear();
			RealXanaIA.forceInfiniteWait = false;
		}

		public static void ClearAll()
		{
			RealXanaIA.listeIA.Clear();
			RealXanaIA.forceInfiniteWait = false;
		}

		public static void ResetAll()
		{
			RealXanaIA.listeIA.Clear();
			RealXanaIA.forceInfiniteWait = false;
		}

		/// <summary>
		/// An empty list returns true. The null test also counts destroyed creatures as gone,
		/// because Unity's equality reports destroyed objects as null.
		/// </summary>
		public static bool AreAllGone()
		{
			foreach (RealXanaIA realXanaIA in RealXanaIA.listeIA)
			{
				if (realXanaIA != null)
				{
					return false;
				}
			}
			return true;
		}

		public void Idle()
		{
		}

		private bool CanReachPlayer()
		{
			return true;
		}

		public void ContinueAttack()
		{
		}

		public void ProceedAgain()
		{
			this.__BB_OBFUSCATOR_24();
		}

		public void ProceedLater()
		{
			this.__BB_OBFUSCATOR_24();
		}

		public void ReleaseHatchWait()
		{
			DebugLogList.LogXanaATK("bristlefront");
			LabLocManager.instance.__BB_OBFUSCATOR_29(true);
			ScannerLocManager.Instance.ElectrifyLadder(false);
			// Counterpart of WaitAtHatch: it clears waitAscenseur and sets the objective to the
			// elevator's current level with false instead of true.
			this.realUnitLink.GetRealGuide().waitAscenseur = false;
			this.realUnitLink.SetObjectif(RealGuide.GetLocationFromLevel(Elevator3D.Instance.positionIndex), false);
		}

		public void WaitAtHatch()
		{
			DebugLogList.LogXanaATK("[X]");
			LabLocManager.instance.ElectrifyHatch(true);
			ScannerLocManager.Instance.__BB_OBFUSCATOR_30(true);
			// The objective follows Elevator3D.Instance.positionIndex at call time. It does not
			// update if the elevator moves later.
			this.realUnitLink.GetRealGuide().waitAscenseur = true;
			this.realUnitLink.SetObjectif(RealGuide.GetLocationFromLevel(Elevator3D.Instance.positionIndex), true);
		}

		public void DestroySelf()
		{
			this.DoDestroy();
		}

		public void RemoveSelf()
		{
			this.DoDestroy();
		}

		/// <summary>
		/// ChargeTick and ChargeTickStrong strike once currentAtkCharge reaches this value.
		/// </summary>
		public uint currentAtkChargeMax = 5U;

		/// <summary>
		/// UpdatePlayerInRange tests for a distance strictly below this threshold.
		/// </summary>
		public float distance = 30f;

		public uint doorDamagePerSecond = 5U;

		public CreatureType creatureType;

		public CreatureAction currentAction;

		public Animator animator;

		/// <summary>
		/// Unsigned. The static scans compare it against float floors.
		/// </summary>
		public uint currentAtkCharge;

		public RealUnit realUnitLink;

		public List<GameObject> chosenTargets;

		/// <summary>
		/// Written by UpdatePlayerInRange and HideInBuffer. Read by the three static charge scans.
		/// </summary>
		public bool hasPlayerInRange;

		public FactoryDoorController doorBeingForced;

		/// <summary>
		/// Static, shared by all creatures. Every static clear method resets it to false.
		/// </summary>
		public static bool forceInfiniteWait;

		public TowerAttack linkedAtk;

		/// <summary>
		/// Null until a seek coroutine is started. After that, a non-null handle makes OnEnable and
		/// the resume methods restart the seek coroutine.
		/// </summary>
		private Coroutine seekToAttackCC;

		private Coroutine iaCC;

		/// <summary>
		/// Each action setter sets this to 0 or 1 when it restarts the seek coroutine.
		/// </summary>
		public int seekToAttackTick;
	}
}
