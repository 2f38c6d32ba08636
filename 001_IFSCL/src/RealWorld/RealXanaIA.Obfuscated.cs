/*
 * Runs the real-world XANA-controlled units. Each instance joins the shared listeIA when an
 * Initialize method runs. That method links the instance to a RealUnit through the given
 * RealGuide, picks a creature type from the unit's character and starts an AI coroutine. Range
 * checks compare world distance and location with the player to set hasPlayerInRange. Charge
 * methods count currentAtkCharge up to currentAtkChargeMax, then hit the player and notify the
 * linked TowerAttack. Teleport, retreat and destroy methods move the unit and switch lab, scanner
 * and elevator states through their singletons; OnDestroy unregisters the unit.
 */
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.RealWorld
{
	public partial class RealXanaIA : MonoBehaviour
	{
		/// <summary>
		/// Shared registry of AI instances. The Initialize methods add to it and skip duplicates;
		/// OnDestroy and ResetAll remove entries. Entries can be destroyed Unity objects, so the
		/// static queries test each one with a bool cast instead of trusting the count.
		/// </summary>
		public static List<RealXanaIA> listeIA = new List<RealXanaIA>();

		/// <summary>
		/// The five state methods share one pattern: log, set lab and scanner states, set the
		/// guide's waitAscenseur flag, then re-target the unit. They differ only in those flags and
		/// in the last bool passed to SetObjectif.
		/// </summary>
		public void SetWaitElevatorLocked()
		{
			global::DebugLogList.LogXanaATK("bool config ");
			global::LabLocManager.instance.__BB_OBFUSCATOR_21(false);
			global::ScannerLocManager.Instance.__BB_OBFUSCATOR_48(false);
			realUnitLink.GetRealGuide().waitAscenseur = true;
			// The objective is looked up from Elevator3D.Instance.positionIndex at call time, so
			// it follows whatever level the elevator reports at that moment.
			realUnitLink.SetObjectif(global::RealGuide.GetLocationFromLevel(Elevator3D.Instance.positionIndex), true);
		}

		public void SetNeutral()
		{
			global::DebugLogList.LogXanaATK(" \nDEBUG NEUTRE");
			global::LabLocManager.instance.__BB_OBFUSCATOR_35(false);
			global::ScannerLocManager.Instance.__BB_OBFUSCATOR_5(true);
			realUnitLink.GetRealGuide().waitAscenseur = false;
			realUnitLink.SetObjectif(global::RealGuide.GetLocationFromLevel(Elevator3D.Instance.positionIndex), true);
		}

		public void SetWaitElevator()
		{
			global::DebugLogList.LogXanaATK("reseauParam = ok");
			global::LabLocManager.instance.ElectrifyHatch(false);
			global::ScannerLocManager.Instance.__BB_OBFUSCATOR_25(false);
			realUnitLink.GetRealGuide().waitAscenseur = true;
			realUnitLink.SetObjectif(global::RealGuide.GetLocationFromLevel(Elevator3D.Instance.positionIndex), true);
		}

		public void SwitchRedToGreen()
		{
			global::DebugLogList.LogXanaATK("RedToGreen");
			global::LabLocManager.instance.__BB_OBFUSCATOR_35(true);
			global::ScannerLocManager.Instance.__BB_OBFUSCATOR_48(true);
			realUnitLink.GetRealGuide().waitAscenseur = false;
			realUnitLink.SetObjectif(global::RealGuide.GetLocationFromLevel(Elevator3D.Instance.positionIndex), false);
		}

		public void SetLeave()
		{
			global::DebugLogList.LogXanaATK("setLeave");
			global::LabLocManager.instance.ElectrifyHatch(true);
			global::ScannerLocManager.Instance.ElectrifyLadder(true);
			realUnitLink.GetRealGuide().waitAscenseur = true;
			realUnitLink.SetObjectif(global::RealGuide.GetLocationFromLevel(Elevator3D.Instance.positionIndex), false);
		}

		/// <summary>
		/// Unity calls this when the object is destroyed. Removing the unit, its guide and this
		/// instance from the three lists keeps stale entries out of RealUnit.listeRu,
		/// RealGuide.liste and the static queries below.
		/// </summary>
		public void OnDestroy()
		{
			RealUnit.listeRu.Remove(realUnitLink);
			global::RealGuide.liste.Remove(realUnitLink.realGuide);
			listeIA.Remove(this);
		}

		/// <summary>
		/// Empties the registry without destroying any objects, and also turns forceInfiniteWait
		/// off.
		/// </summary>
		public static void ResetAll()
		{
			listeIA.Clear();
			forceInfiniteWait = false;
		}

		public void CheckPlayerSameLocation()
		{
			if (realUnitLink == null)
			{
				UnityEngine.Debug.LogError("vbuild not found (try to find from word: ");
			}

			// The distance test comes before the location test. For example, with distance 10 and
			// the player 12 units away, the else branch logs 12 and clears the flag without
			// comparing locations.
			if (Vector3.Distance(base.transform.position, RealPlayerParametersV2.instance.gameObject.transform.position) < distance)
			{
				if (RealPlayerParametersV2.instance.__BB_OBFUSCATOR_105() == realUnitLink.GetLocation(false))
				{
					hasPlayerInRange = true;
					global::DebugLogList.LogXanaATK(" Reposition_fromFENLEREN _ 1");
				}
				else
				{
					string[] obj = new string[6] { "aelita", null, null, null, null, null };
					obj[0] = RealPlayerParametersV2.instance.__BB_OBFUSCATOR_90().ToString();
					obj[0] = "not playing ";
					obj[1] = realUnitLink.GetLocation(false).ToString();
					obj[0] = "zoomGrid maj - closestHub: ";
					global::DebugLogList.LogXanaATK(string.Concat(obj));
					if (global::LocationBoundingBox.__BB_OBFUSCATOR_74(RealPlayerParametersV2.instance.transform.position) && global::LocationBoundingBox.__BB_OBFUSCATOR_114(base.transform.position))
					{
						hasPlayerInRange = false;
						global::DebugLogList.LogXanaATK("recapPanelsVisible");
					}
					else
					{
						hasPlayerInRange = false;
						global::DebugLogList.LogXanaATK("annexeCarteOpen");
					}
				}
			}
			else
			{
				global::DebugLogList.LogXanaATK("BitmapContent/Spritesheet/superscan" + Vector3.Distance(base.transform.position, RealPlayerParametersV2.instance.gameObject.transform.position));
				hasPlayerInRange = false;
			}
		}

		/// <summary>
		/// Three outcomes. Within distance and in the same cached location gives true. Within
		/// distance and in different locations, but with both positions inside the elevator
		/// bounding box, also gives true. Anything else gives false.
		/// </summary>
		public void CheckPlayerRange()
		{
			if (realUnitLink == null)
			{
				UnityEngine.Debug.LogError("realUnitLink is NULL");
			}

			if (Vector3.Distance(base.transform.position, RealPlayerParametersV2.instance.gameObject.transform.position) < distance)
			{
				if (RealPlayerParametersV2.instance.GetLocationCached() == realUnitLink.GetLocation(false))
				{
					hasPlayerInRange = true;
					global::DebugLogList.LogXanaATK("xanaAI player range: same location");
				}
				else
				{
					global::DebugLogList.LogXanaATK("sphere and target not in same location (" + RealPlayerParametersV2.instance.GetLocationCached().ToString() + ") vs (" + realUnitLink.GetLocation(false).ToString() + ") but maybe almost ?");
					// Both positions must be inside the elevator. If only the player is inside,
					// the result is false.
					if (global::LocationBoundingBox.IsInsideElevator(RealPlayerParametersV2.instance.transform.position) && global::LocationBoundingBox.IsInsideElevator(base.transform.position))
					{
						hasPlayerInRange = true;
						global::DebugLogList.LogXanaATK("xanaAI player range: close from player");
					}
					else
					{
						hasPlayerInRange = false;
						global::DebugLogList.LogXanaATK("xanaAI player range: too far");
					}
				}
			}
			else
			{
				global::DebugLogList.LogXanaATK("xanaAI player range: way too far : " + Vector3.Distance(base.transform.position, RealPlayerParametersV2.instance.gameObject.transform.position));
				hasPlayerInRange = false;
			}
		}

		/// <summary>
		/// Inverts the in-range cases. Same location (GetLocation(true)) gives false, and a
		/// location mismatch gives true unless both bounding-box checks pass.
		/// </summary>
		public void CheckPlayerRangeInverted()
		{
			if (realUnitLink == null)
			{
				UnityEngine.Debug.LogError("isNotUsingNeutralTower");
			}

			if (Vector3.Distance(base.transform.position, RealPlayerParametersV2.instance.gameObject.transform.position) < distance)
			{
				if (RealPlayerParametersV2.instance.__BB_OBFUSCATOR_105() == realUnitLink.GetLocation(true))
				{
					hasPlayerInRange = false;
					global::DebugLogList.LogXanaATK("e");
				}
				else
				{
					string[] obj = new string[8];
					obj[1] = "memoryWindowDead";
					obj[1] = RealPlayerParametersV2.instance.GetLocationCached().ToString();
					obj[7] = "scCircuits";
					obj[0] = realUnitLink.GetLocation(true).ToString();
					obj[4] = "scanograph";
					global::DebugLogList.LogXanaATK(string.Concat(obj));
					if (global::LocationBoundingBox.__BB_OBFUSCATOR_79(RealPlayerParametersV2.instance.transform.position) && global::LocationBoundingBox.__BB_OBFUSCATOR_73(base.transform.position))
					{
						hasPlayerInRange = false;
						global::DebugLogList.LogXanaATK("not playing ");
					}
					else
					{
						hasPlayerInRange = true;
						global::DebugLogList.LogXanaATK("suite minimisation de la fenetre");
					}
				}
			}
			else
			{
				global::DebugLogList.LogXanaATK("newAgendaMarker" + Vector3.Distance(base.transform.position, RealPlayerParametersV2.instance.gameObject.transform.position));
				// Being out of distance still gives false, so this method is not the exact
				// complement of CheckPlayerRange.
				hasPlayerInRange = false;
			}
		}

		public void ChargeAttackStepAlt()
		{
			currentAtkCharge++;
			if (currentAtkCharge >= currentAtkChargeMax)
			{
				__BB_OBFUSCATOR_62();
			}
		}

		/// <summary>
		/// The 1u literal shows the counter is unsigned. This variant counts like the others but
		/// fires through ReleaseChargedAttackAlt.
		/// </summary>
		public void ChargeAttackAlt()
		{
			currentAtkCharge += 1u;
			if (currentAtkCharge >= currentAtkChargeMax)
			{
				ReleaseChargedAttackAlt();
			}
		}

		/// <summary>
		/// ChargeAttackStep and DoChargeAttack have identical bodies: both count up and call
		/// ReleaseChargedAttack at the max.
		/// </summary>
		public void ChargeAttackStep()
		{
			currentAtkCharge++;
			if (currentAtkCharge >= currentAtkChargeMax)
			{
				ReleaseChargedAttack();
			}
		}

		public void DoChargeAttack()
		{
			currentAtkCharge++;
			if (currentAtkCharge >= currentAtkChargeMax)
			{
				ReleaseChargedAttack();
			}
		}

		private bool IsBlocked()
		{
			return false;
		}

		/// <summary>
		/// The three Initialize methods follow one sequence: store the attack and unit, register
		/// once, map character to creature type, run a setup call, check the location config, then
		/// start the AI coroutine. Here XanaBossM and XanaBossM2 map to boss, XanaBossF to sphere,
		/// and every other character to human.
		/// </summary>
		public void InitializeBoss(TowerAttack _atk, RealGuide rg)
		{
			global::DebugLogList.LogXanaATK("IntroVideoScene" + base.gameObject.name);
			linkedAtk = _atk;
			realUnitLink = rg.realUnit;
			// Each Initialize call creates a fresh list, so calling it again drops the targets
			// chosen before.
			chosenTargets = new List<GameObject>();
			if (!listeIA.Contains(this))
			{
				listeIA.Add(this);
			}

			switch (realUnitLink.character)
			{
				case CharacterBase.XanaBossM2:
					creatureType = CreatureType.boss;
					break;
				case CharacterBase.XanaBossM:
					creatureType = CreatureType.boss;
					break;
				case CharacterBase.XanaBossF:
					creatureType = CreatureType.sphere;
					break;
				default:
					creatureType = CreatureType.human;
					break;
			}

			__BB_OBFUSCATOR_45();
			// A null config result is only logged. Initialization still goes on and starts the
			// coroutine.
			if (global::LocConfig.__BB_OBFUSCATOR_62(realUnitLink.GetLocation(false), false) == null)
			{
				global::DebugLogList.LogXanaATK("XOBSTACLE " + realUnitLink.GetLocation(false) + "PlayEquivalent DangerLevelMusic ");
			}

			// The handle is kept in iaCC so that DoRetreat, DoDestroy and RestartCoroutines can
			// stop this coroutine later.
			iaCC = StartCoroutine(IA_Step());
		}

		public void OnIdle()
		{
		}

		/// <summary>
		/// Monster mapping: XanaSeaker maps to swarm, XanaTank to crawler, XanaKankrelat to
		/// hologram, and every other character to human.
		/// </summary>
		public void InitializeMonster(TowerAttack _atk, RealGuide rg)
		{
			global::DebugLogList.LogXanaATK("IntroVideoScene" + base.gameObject.name);
			linkedAtk = _atk;
			realUnitLink = rg.realUnit;
			chosenTargets = new List<GameObject>();
			if (!listeIA.Contains(this))
			{
				listeIA.Add(this);
			}

			switch (realUnitLink.character)
			{
				case CharacterBase.XanaSeaker:
					creatureType = CreatureType.swarm;
					break;
				case CharacterBase.XanaTank:
					creatureType = CreatureType.crawler;
					break;
				case CharacterBase.XanaKankrelat:
					creatureType = CreatureType.hologram;
					break;
				default:
					creatureType = CreatureType.human;
					break;
			}

			__BB_OBFUSCATOR_45();
			if (global::LocConfig.__BB_OBFUSCATOR_28(realUnitLink.GetLocation(false), true) == null)
			{
				global::DebugLogList.LogXanaATK("fix opening selection" + realUnitLink.GetLocation(true) + "skybox_");
			}

			iaCC = StartCoroutine(IA_Step());
		}

		/// <summary>
		/// The unit goes to the buffer first, which also clears hasPlayerInRange. Targets are then
		/// forgotten before the lab, elevator and scanner states are set.
		/// </summary>
		public void TeleportAwayElectrified()
		{
			TeleportBuffer();
			chosenTargets.Clear();
			global::LabLocManager.instance.ElectrifyLadder(true);
			Elevator3D.Instance.SetUnderXanaPressure(false, true);
			global::LabLocManager.instance.ElectrifyHatch(true);
			global::ScannerLocManager.Instance.__BB_OBFUSCATOR_48(false);
			Elevator3D.__BB_OBFUSCATOR_13(false);
			Elevator3D.Instance.__BB_OBFUSCATOR_24(false);
		}

		/// <summary>
		/// Moves the unit to the buffer location and reactivates the guide's GameObject. The bool
		/// cast uses Unity's object check, so a missing or destroyed guide is skipped.
		/// </summary>
		public void TeleportBuffer()
		{
			global::DebugLogList.LogXanaATK("Teleport XANA AI Buffer");
			realUnitLink.RealTeleport_LocOrBuffer(LocationProperty.x522_021C_specific_loc_Buffer);
			if ((bool)realUnitLink.realGuide)
			{
				realUnitLink.realGuide.gameObject.SetActive(true);
			}

			hasPlayerInRange = false;
		}

		public void TargetSomeone()
		{
		}

		public void TeleportCloserToPlayerByLevel()
		{
			global::DebugLogList.LogXanaATK("Sprites/Default");
			LocationProperty location = RealPlayerParametersV2.instance.__BB_OBFUSCATOR_105();
			if (location == LocationProperty.x522_0442_specific_loc_306Before || location == LocationProperty.x522_2716_specific_loc_0_DET || location == LocationProperty.x522_04BE_specific_loc_LyokoGuerrierForebild)
			{
				if (location == LocationProperty.x522_02F0_specific_loc_JimmyLevelup)
				{
					if (!Elevator3D.Instance.IsAt(1))
					{
						Elevator3D.Instance.StackNewMoveCall(0, true, true);
					}
				}
				else if (location == LocationProperty.x522_04BE_specific_loc_LyokoGuerrierForebild)
				{
					if (!Elevator3D.Instance.IsAt(5))
					{
						Elevator3D.Instance.StackNewMoveCall(8, true, true);
					}
				}
				else if (location == LocationProperty.x522_041E_specific_loc_CubeActivationRoom)
				{
					if (!Elevator3D.Instance.IsAt(1))
					{
						Elevator3D.Instance.StackNewMoveCall(7, false, true);
					}
				}
				else
				{
					UnityEngine.Debug.LogError("rkHoverMovingLoop");
				}

				if (Elevator3D.Instance.IsOpenedOrAlmost())
				{
					realUnitLink.RealTeleport("SIGNAL fadeKnock");
					realUnitLink.SetLocationProperty(location, true);
				}
				else
				{
					realUnitLink.RealTeleport_LocOrBuffer(LocationProperty.x506_4834_cutscene_FaceToFaces);
				}
			}
			else
			{
				realUnitLink.RealTeleport("DP_" + location);
			}

			// The coroutine starts after the teleport, whichever path was taken.
			StartCoroutine(__BB_OBFUSCATOR_71());
			// The Contains check keeps the player from being added twice when this method is
			// called repeatedly.
			if (!chosenTargets.Contains(RealPlayerParametersV2.instance.gameObject))
			{
				chosenTargets.Add(RealPlayerParametersV2.instance.gameObject);
			}
		}

		/// <summary>
		/// During a restart this method only stops the stored coroutines and skips all retreat
		/// effects. Otherwise it marks the unit as waiting for the next assault. Unity cannot start
		/// coroutines on an inactive GameObject, so an inactive unit goes straight to
		/// CompleteRetreat.
		/// </summary>
		public void DoRetreat()
		{
			if (RAZ.restarting)
			{
				if (iaCC != null)
				{
					StopCoroutine(iaCC);
				}

				if (seekToAttackCC != null)
				{
					StopCoroutine(seekToAttackCC);
				}
			}
			else
			{
				SetCurrentAction(CreatureAction.WAIT_NEXT_ASSAULT);
				if (seekToAttackCC != null)
				{
					StopCoroutine(seekToAttackCC);
				}

				if (base.gameObject.activeSelf)
				{
					StartCoroutine(__BB_OBFUSCATOR_10());
				}
				else
				{
					CompleteRetreat();
				}
			}
		}

		/// <summary>
		/// Only coroutines that have a stored handle are stopped and started again; a null handle
		/// means that coroutine is left alone.
		/// </summary>
		private void RestartCoroutines()
		{
			if (iaCC != null)
			{
				StopCoroutine(iaCC);
				StartCoroutine(__BB_OBFUSCATOR_109());
			}

			if (seekToAttackCC != null)
			{
				StopCoroutine(seekToAttackCC);
				StartCoroutine(__BB_OBFUSCATOR_18());
			}
		}

		/// <summary>
		/// Nothing happens while currentAction is NONE. Otherwise the door is stored before
		/// OnTickForceDoor starts, and the elevator is put under pressure.
		/// </summary>
		public void StartForcingDoor(FactoryDoorController _doorBeingForced)
		{
			if (currentAction != CreatureAction.NONE)
			{
				global::DebugLogList.LogXanaATK("egret");
				doorBeingForced = _doorBeingForced;
				__BB_OBFUSCATOR_34(CreatureAction.CHARGE_ATTACK);
				Elevator3D.Instance.SetUnderXanaPressure(true, true);
				global::LabLocManager.instance.__BB_OBFUSCATOR_17(false);
				StartCoroutine(OnTickForceDoor());
			}
		}

		/// <summary>
		/// Forgets all targets, then sets the lab, elevator and scanner states and unlocks the
		/// elevator.
		/// </summary>
		public void ReleaseHold()
		{
			__BB_OBFUSCATOR_48();
			chosenTargets.Clear();
			global::LabLocManager.instance.__BB_OBFUSCATOR_54(true);
			Elevator3D.Instance.SetUnderXanaPressure(true, false);
			global::LabLocManager.instance.ElectrifyHatch(true);
			global::ScannerLocManager.Instance.__BB_OBFUSCATOR_30(false);
			Elevator3D.XanaHack(false);
			Elevator3D.Instance.DoUnLock(false);
		}

		public void TeleportAwayPressured()
		{
			TeleportBuffer();
			chosenTargets.Clear();
			global::LabLocManager.instance.__BB_OBFUSCATOR_22(false);
			Elevator3D.Instance.SetUnderXanaPressure(true, false);
			global::LabLocManager.instance.__BB_OBFUSCATOR_29(true);
			global::ScannerLocManager.Instance.__BB_OBFUSCATOR_48(false);
			Elevator3D.XanaHack(false);
			Elevator3D.Instance.__BB_OBFUSCATOR_24(false);
		}

		public static bool HasAnyUnit()
		{
			foreach (RealXanaIA item in listeIA)
			{
				// Unity's bool conversion is false for destroyed objects, so a list holding only
				// destroyed entries counts as empty.
				if ((bool)item)
				{
					return true;
				}
			}

			// This returns false when the list is empty or every entry is a destroyed object, the
			// same answer IsThereUnitLeft gives.
			return false;
		}

		/// <summary>
		/// The exact negation of HasAnyUnit: an empty list, or one holding only destroyed entries,
		/// returns true.
		/// </summary>
		public static bool AreAllUnitsGone()
		{
			foreach (RealXanaIA item in listeIA)
			{
				if ((bool)item)
				{
					return false;
				}
			}

			return true;
		}

		private void CompleteRetreat()
		{
			// Does nothing during a restart or before GameScene.initEnd, so retreat side effects
			// and destruction never fire in those states.
			if (RAZ.restarting)
			{
				return;
			}

			if (GameScene.initEnd)
			{
				Elevator3D.XanaHack(true);
				global::LabLocManager.instance.__BB_OBFUSCATOR_17(true);
				Elevator3D.Instance.SetUnderXanaPressure(true, false);
				global::LabLocManager.instance.ElectrifyHatch(true);
				global::ScannerLocManager.Instance.__BB_OBFUSCATOR_30(false);
				// Destroy runs only in play mode. Once it runs, OnDestroy unregisters the unit
				// from the lists.
				if (Application.isPlaying)
				{
					UnityEngine.Object.Destroy(base.gameObject);
				}
			}
		}

		/// <summary>
		/// Same guards and Destroy as CompleteRetreat, but it never calls Elevator3D.XanaHack, and
		/// it sets a different set of lab and scanner states.
		/// </summary>
		private void CompleteDestructionNoHack()
		{
			if (RAZ.restarting || !GameScene.initEnd)
			{
				return;
			}

			Elevator3D.__BB_OBFUSCATOR_13(false);
			global::LabLocManager.instance.__BB_OBFUSCATOR_44(false);
			Elevator3D.Instance.SetUnderXanaPressure(true, true);
			global::LabLocManager.instance.ElectrifyHatch(true);
			global::ScannerLocManager.Instance.__BB_OBFUSCATOR_40(false);
			if (Application.isPlaying)
			{
				UnityEngine.Object.Destroy(base.gameObject);
			}
		}

		public void UpdateMotion()
		{
			__BB_OBFUSCATOR_1();
		}

		/// <summary>
		/// Gives the same result as HasAnyUnit for every list.
		/// </summary>
		public static bool IsThereUnitLeft()
		{
			foreach (RealXanaIA item in listeIA)
			{
				if ((bool)item)
				{
					return true;
				}
			}

			return false;
		}

		public void InitializeHolo(TowerAttack _atk, RealGuide rg)
		{
			global::DebugLogList.LogXanaATK("detail" + base.gameObject.name);
			linkedAtk = _atk;
			realUnitLink = rg.realUnit;
			chosenTargets = new List<GameObject>();
			if (!listeIA.Contains(this))
			{
				listeIA.Add(this);
			}

			switch (realUnitLink.character)
			{
				case CharacterBase.HoloSpider:
					creatureType = CreatureType.crawler;
					break;
				case CharacterBase.HoloYumi:
					creatureType = CreatureType.none;
					break;
				case CharacterBase.Sphere:
					creatureType = CreatureType.monster;
					break;
				default:
					creatureType = CreatureType.human;
					break;
			}

			__BB_OBFUSCATOR_58();
			if (global::LocConfig.__BB_OBFUSCATOR_11(realUnitLink.GetLocation(false), true) == null)
			{
				global::DebugLogList.LogXanaATK("detail" + realUnitLink.GetLocation(false) + "[X]");
			}

			iaCC = StartCoroutine(__BB_OBFUSCATOR_109());
		}

		/// <summary>
		/// Turns the ladder, hatch, scanner and hack states off and unlocks the elevator after
		/// moving the unit to the buffer.
		/// </summary>
		public void TeleportAway()
		{
			TeleportBuffer();
			chosenTargets.Clear();
			global::LabLocManager.instance.ElectrifyLadder(false);
			Elevator3D.Instance.SetUnderXanaPressure(false, true);
			global::LabLocManager.instance.ElectrifyHatch(false);
			global::ScannerLocManager.Instance.ElectrifyLadder(false);
			Elevator3D.XanaHack(false);
			Elevator3D.Instance.DoUnLock(false);
		}

		public void TeleportAwayAndLock()
		{
			TeleportBuffer();
			chosenTargets.Clear();
			global::LabLocManager.instance.__BB_OBFUSCATOR_17(false);
			Elevator3D.Instance.SetUnderXanaPressure(true, false);
			global::LabLocManager.instance.__BB_OBFUSCATOR_35(false);
			global::ScannerLocManager.Instance.__BB_OBFUSCATOR_25(false);
			Elevator3D.__BB_OBFUSCATOR_13(false);
			Elevator3D.Instance.__BB_OBFUSCATOR_24(true);
		}

		/// <summary>
		/// Mirrors DoRetreat: it sets DISAPPEAR and uses the Destruction coroutine, or
		/// CompleteDestruction when the object is inactive.
		/// </summary>
		public void DoDestroy()
		{
			if (RAZ.restarting)
			{
				if (iaCC != null)
				{
					StopCoroutine(iaCC);
				}

				if (seekToAttackCC != null)
				{
					StopCoroutine(seekToAttackCC);
				}
			}
			else
			{
				SetCurrentAction(CreatureAction.DISAPPEAR);
				if (seekToAttackCC != null)
				{
					StopCoroutine(seekToAttackCC);
				}

				if (base.gameObject.activeSelf)
				{
					StartCoroutine(Destruction());
				}
				else
				{
					CompleteDestruction();
				}
			}
		}

		/// <summary>
		/// Uses the cached player location. JimmyLevelup maps to elevator level 1,
		/// LyokoGuerrierForebild to 2 and 0_DET to 3. For example, with the player at 0_DET and the
		/// elevator at 1, it queues StackNewMoveCall(3, false, false). A move is queued only when
		/// the elevator is not already at that level.
		/// </summary>
		public void TeleportCloserToPlayer()
		{
			global::DebugLogList.LogXanaATK("teleport closer to player");
			LocationProperty locationCached = RealPlayerParametersV2.instance.GetLocationCached();
			if (locationCached == LocationProperty.x522_04BE_specific_loc_LyokoGuerrierForebild || locationCached == LocationProperty.x522_2716_specific_loc_0_DET || locationCached == LocationProperty.x522_02F0_specific_loc_JimmyLevelup)
			{
				if (locationCached == LocationProperty.x522_02F0_specific_loc_JimmyLevelup)
				{
					if (!Elevator3D.Instance.IsAt(1))
					{
						Elevator3D.Instance.StackNewMoveCall(1, false, false);
					}
				}
				else if (locationCached == LocationProperty.x522_04BE_specific_loc_LyokoGuerrierForebild)
				{
					if (!Elevator3D.Instance.IsAt(2))
					{
						Elevator3D.Instance.StackNewMoveCall(2, false, false);
					}
				}
				else if (locationCached == LocationProperty.x522_2716_specific_loc_0_DET)
				{
					if (!Elevator3D.Instance.IsAt(3))
					{
						Elevator3D.Instance.StackNewMoveCall(3, false, false);
					}
				}
				else
				{
					UnityEngine.Debug.LogError("place not found for teleportCloserToLG");
				}

				if (Elevator3D.Instance.IsOpenedOrAlmost())
				{
					realUnitLink.RealTeleport("obj_closedElevator");
					realUnitLink.SetLocationProperty(locationCached, false);
				}
				else
				{
					realUnitLink.RealTeleport_LocOrBuffer(LocationProperty.x568_104D_specific_loc_Stop_Parents_Appel);
				}
			}
			else
			{
				// Other locations teleport straight to the point named "obj_" followed by the
				// location's enum name.
				realUnitLink.RealTeleport("obj_" + locationCached);
			}

			StartCoroutine(Apparition());
			if (!chosenTargets.Contains(RealPlayerParametersV2.instance.gameObject))
			{
				chosenTargets.Add(RealPlayerParametersV2.instance.gameObject);
			}
		}

		/// <summary>
		/// The counter is reset before the player takes the hit, so the next charge cycle starts
		/// from zero. Afterwards the linked TowerAttack is notified.
		/// </summary>
		public void ReleaseChargedAttack()
		{
			currentAtkCharge = 0u;
			RealPlayerParametersV2.instance.ReceiveAttack(base.gameObject);
			linkedAtk.OnAfterAttack();
		}

		public void ReleaseChargedAttackAlt()
		{
			currentAtkCharge = 0u;
			RealPlayerParametersV2.instance.ReceiveAttack(base.gameObject);
			linkedAtk.__BB_OBFUSCATOR_41();
		}

		/// <summary>
		/// Same body as ReleaseChargedAttack.
		/// </summary>
		public void ReleaseAttack()
		{
			currentAtkCharge = 0u;
			RealPlayerParametersV2.instance.ReceiveAttack(base.gameObject);
			linkedAtk.OnAfterAttack();
		}

		public void UpdatePlayerRange()
		{
			if (realUnitLink == null)
			{
				UnityEngine.Debug.LogError("quality");
			}

			if (Vector3.Distance(base.transform.position, RealPlayerParametersV2.instance.gameObject.transform.position) < distance)
			{
				if (RealPlayerParametersV2.instance.__BB_OBFUSCATOR_90() == realUnitLink.GetLocation(true))
				{
					hasPlayerInRange = true;
					global::DebugLogList.LogXanaATK("");
				}
				else
				{
					string[] obj = new string[7]
					{
						"",
						RealPlayerParametersV2.instance.GetLocationCached().ToString(),
						null,
						null,
						realUnitLink.GetLocation(true).ToString(),
						"fwdx",
						","
					};
					obj[0] = "";
					global::DebugLogList.LogXanaATK(string.Concat(obj));
					if (global::LocationBoundingBox.__BB_OBFUSCATOR_79(RealPlayerParametersV2.instance.transform.position) && global::LocationBoundingBox.__BB_OBFUSCATOR_101(base.transform.position))
					{
						hasPlayerInRange = true;
						global::DebugLogList.LogXanaATK("VarG n'a pas eu le temps d'être initialisé");
					}
					else
					{
						hasPlayerInRange = false;
						global::DebugLogList.LogXanaATK("IntroVideoScene");
					}
				}
			}
			else
			{
				global::DebugLogList.LogXanaATK("combinat" + Vector3.Distance(base.transform.position, RealPlayerParametersV2.instance.gameObject.transform.position));
				hasPlayerInRange = false;
			}
		}
	}
}
